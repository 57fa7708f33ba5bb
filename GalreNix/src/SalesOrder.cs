/*
 * Represents a sales order as a SalesOrderBase item whose 26 columns are registered by name and
 * type, so generic code can fill and read them through name-keyed methods. Set calls store a
 * matched value in its typed property, casting ints to the OrderStatus and OrderOptions enums, and
 * then always forward to the base; Get calls answer from the property or defer to the base. Each
 * of the five dates is kept both as text and as a long, and ConvertDates and the Calc methods move
 * values between the two forms. CopyOrderItem copies one order onto another, while GetOptionArray
 * and SetOptionsFromArray convert the Options flags to and from a bool array indexed 1 to 16.
 */
using GalreNix;
using System;

namespace GalreNix
{
    public class SalesOrder : SalesOrderBase
	{
		public SalesOrder()
			: base()
		{
			m_sTableName = "SalesOrder";
			// The API name is plural while the table name is singular.
			m_sAPITableName = "SalesOrders";
			m_sHumanReadableName = "Sales Order";
			m_sHumanReadablePluralName = "Sales Orders";
			// Unlike the other item classes here, the sync name copies the plural API name rather
			// than the table name.
			m_sRadiusSyncTableName = m_sAPITableName;

			CustomerId = "";
			TerritoryId = "";
			RadiusOrderNumber = "";
			PONumber = "";
			// A new instance starts with no option flags set and with Working as its status.
			Options = OrderOptions.Empty;
			RepNotes = "";
			Status = OrderStatus.Working;
			ClientOrderNumber = "";
			ShipDate = "";
			lShipDate = 0;
			ShipMethodId = "";
			ProcessNotes = "";
			TxnDate = "";
			lTxnDate = 0;
			ConfirmationDate = "";
			lConfirmationDate = 0;
			SubmittedShipDate = "";
			lSubmittedShipDate = 0;
			SubmittedShipMethodId = "";
			Identifier = "";
			Editted = 0;
			Updated = "";
			lUpdated = 0;
			IsDeleted = 0;
			Stage = 0;
			OrdType = 0;

			AddField("TerritoryId", "string");
			AddField("CustomerId", "string");
			AddField("RadiusOrderNumber", "string");
			AddField("PONumber", "string");
			// Status and Options are stored as ints. SetInt32Value and GetInt32Value cast between
			// those ints and the enums.
			AddField("Status", "int");
			AddField("RepNotes", "string");
			AddField("Options", "int");
			AddField("ClientOrderNumber", "string");
			// Each date is registered twice, once as text and once as a long. The two copies are
			// reconciled only through ConvertDates and the Calc methods.
			AddField("ShipDate", "string");
			AddField("lShipDate", "long");
			AddField("ShipMethodId", "string");
			AddField("ProcessNotes", "string");
			AddField("TxnDate", "string");
			AddField("lTxnDate", "long");
			AddField("ConfirmationDate", "string");
			AddField("lConfirmationDate", "long");
			AddField("SubmittedShipDate", "string");
			AddField("lSubmittedShipDate", "long");
			AddField("SubmittedShipMethodId", "string");
			AddField("Identifier", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
			AddField("OrdType", "int");
			AddField("Stage", "int");
		}

		/// <summary>
		/// SalesOrder has no double or bool columns, so this override and the bool overrides pass
		/// every name straight to the base.
		/// </summary>
		public override void SetDoubleValue(string sName, double dbValue)
		{
			base.SetDoubleValue(sName, dbValue);
		}

		public override void SetInt32Value(string sName, int nValue)
		{
			// The int is cast to the enum without a range check. A value with no named member is
			// kept as it is and returned unchanged by GetInt32Value.
			if (sName.CompareTo("Status") == 0)
				Status = (OrderStatus)nValue;
			if (sName.CompareTo("Options") == 0)
				Options = (OrderOptions)nValue;
			if (sName.CompareTo("Editted") == 0)
				Editted = nValue;
			if (sName.CompareTo("IsDeleted") == 0)
                IsDeleted = nValue;
            if (sName.CompareTo("Stage") == 0)
                Stage = nValue;
            if (sName.CompareTo("OrdType") == 0)
                OrdType = nValue;

            // The base call runs for every name, including the ones handled above.
            base.SetInt32Value(sName, nValue);
		}

		public override void SetInt64Value(string sName, long lValue)
		{
			// Setting a long date here does not update its text form. ShipDate and the other
			// strings keep their old values until they are assigned again.
			if (sName.CompareTo("lShipDate") == 0)
				lShipDate = lValue;
			if (sName.CompareTo("lTxnDate") == 0)
				lTxnDate = lValue;
			if (sName.CompareTo("lConfirmationDate") == 0)
				lConfirmationDate = lValue;
			if (sName.CompareTo("lSubmittedShipDate") == 0)
				lSubmittedShipDate = lValue;
			if (sName.CompareTo("lUpdated") == 0)
				lUpdated = lValue;
			base.SetInt64Value(sName, lValue);
		}

		public override void SetStringValue(string sName, string sValue)
		{
			if (sName.CompareTo("TerritoryId") == 0)
				TerritoryId = sValue;
			if (sName.CompareTo("CustomerId") == 0)
				CustomerId = sValue;
			if (sName.CompareTo("RadiusOrderNumber") == 0)
				RadiusOrderNumber = sValue;
			if (sName.CompareTo("PONumber") == 0)
				PONumber = sValue;
			if (sName.CompareTo("RepNotes") == 0)
				RepNotes = sValue;
			if (sName.CompareTo("ClientOrderNumber") == 0)
				ClientOrderNumber = sValue;
			if (sName.CompareTo("ShipDate") == 0)
				ShipDate = sValue;
			if (sName.CompareTo("ShipMethodId") == 0)
				ShipMethodId = sValue;
			if (sName.CompareTo("ProcessNotes") == 0)
				ProcessNotes = sValue;
			if (sName.CompareTo("TxnDate") == 0)
				TxnDate = sValue;
			if (sName.CompareTo("ConfirmationDate") == 0)
				ConfirmationDate = sValue;
			if (sName.CompareTo("SubmittedShipDate") == 0)
				SubmittedShipDate = sValue;
			if (sName.CompareTo("SubmittedShipMethodId") == 0)
				SubmittedShipMethodId = sValue;
			if (sName.CompareTo("Identifier") == 0)
				Identifier = sValue;
			if (sName.CompareTo("Updated") == 0)
				Updated = sValue;
			base.SetStringValue(sName, sValue);
		}

		/// <summary>
		/// There are no bool columns, so every name is passed to the base.
		/// </summary>
		public override void SetBoolValue(string sName, bool bValue)
		{
			base.SetBoolValue(sName, bValue);
		}

		public override string GetStringValue(string sName)
		{
			if (sName.CompareTo("TerritoryId") == 0)
				return TerritoryId;
			if (sName.CompareTo("CustomerId") == 0)
				return CustomerId;
			if (sName.CompareTo("RadiusOrderNumber") == 0)
				return RadiusOrderNumber;
			if (sName.CompareTo("PONumber") == 0)
				return PONumber;
			if (sName.CompareTo("RepNotes") == 0)
				return RepNotes;
			if (sName.CompareTo("ClientOrderNumber") == 0)
				return ClientOrderNumber;
			if (sName.CompareTo("ShipDate") == 0)
				return ShipDate;
			if (sName.CompareTo("ShipMethodId") == 0)
				return ShipMethodId;
			if (sName.CompareTo("ProcessNotes") == 0)
				return ProcessNotes;
			if (sName.CompareTo("TxnDate") == 0)
				return TxnDate;
			if (sName.CompareTo("ConfirmationDate") == 0)
				return ConfirmationDate;
			if (sName.CompareTo("SubmittedShipDate") == 0)
				return SubmittedShipDate;
			if (sName.CompareTo("SubmittedShipMethodId") == 0)
				return SubmittedShipMethodId;
			if (sName.CompareTo("Identifier") == 0)
				return Identifier;
			if (sName.CompareTo("Updated") == 0)
				return Updated;
			return base.GetStringValue(sName);
		}
		public override double GetDoubleValue(string sName)
		{
			return base.GetDoubleValue(sName);
		}
		public override int GetInt32Value(string sName)
		{
			// Casting back to int returns exactly the value last stored, including values that no
			// enum member names.
			if (sName.CompareTo("Status") == 0)
				return (int)Status;
			if (sName.CompareTo("Options") == 0)
				return (int)Options;
			if (sName.CompareTo("Editted") == 0)
				return Editted;
			if (sName.CompareTo("IsDeleted") == 0)
				return IsDeleted;
			if (sName.CompareTo("Stage") == 0)
				return Stage;
			if (sName.CompareTo("OrdType") == 0)
				return OrdType;
			return base.GetInt32Value(sName);
		}
		public override bool GetBoolValue(string sName)
		{
			return base.GetBoolValue(sName);
		}
		public override long GetInt64Value(string sName)
		{
			if (sName.CompareTo("lShipDate") == 0)
				return lShipDate;
			if (sName.CompareTo("lTxnDate") == 0)
				return lTxnDate;
			if (sName.CompareTo("lConfirmationDate") == 0)
				return lConfirmationDate;
			if (sName.CompareTo("lSubmittedShipDate") == 0)
				return lSubmittedShipDate;
			if (sName.CompareTo("lUpdated") == 0)
				return lUpdated;
			return base.GetInt64Value(sName);
		}

		/// <summary>
		/// Rebuilds all five long dates from their text forms, so any long value set directly is
		/// replaced. Call this after the strings are loaded and before code reads the l fields.
		/// </summary>
		public override void ConvertDates()
		{
			lShipDate = LQDate.GetInt64TicksFromDateTime(ShipDate);
			lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
			lConfirmationDate = LQDate.GetInt64TicksFromDateTime(ConfirmationDate);
			lSubmittedShipDate = LQDate.GetInt64TicksFromDateTime(SubmittedShipDate);
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}

		/// <summary>
		/// Each Calc method returns text built from its long date and does not write the result
		/// back into the matching string property.
		/// </summary>
		public string ShipDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lShipDate);
		}
		public string SubmittedShipDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lSubmittedShipDate);
		}
		public string ConfirmationDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lConfirmationDate);
		}
		public string TxnDateCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lTxnDate);
		}
		public string UpdatedCalc()
		{
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}

		public string TerritoryId { get; set; }
		public string CustomerId { get; set; }
		public string RadiusOrderNumber { get; set; }
		public string PONumber { get; set; }
		public OrderOptions Options { get; set; }
		public string RepNotes { get; set; }
		public OrderStatus Status { get; set; }
		public string ClientOrderNumber { get; set; }
		public string ShipDate { get; set; }
		public long lShipDate { get; set; }
		public string ShipMethodId { get; set; }
		public string ProcessNotes { get; set; }
		public string TxnDate { get; set; }
		public long lTxnDate { get; set; }
		public string ConfirmationDate { get; set; }
		public long lConfirmationDate { get; set; }
		public string SubmittedShipDate { get; set; }
		public long lSubmittedShipDate { get; set; }
		public string SubmittedShipMethodId { get; set; }
		public string Identifier { get; set; }
		public int Editted { get; set; }
		public string Updated { get; set; }
		public long lUpdated { get; set; }
		public int IsDeleted { get; set; }
		public int Stage { get; set; }
		public int OrdType { get; set; }

		/// <summary>
		/// Copies Id and every column except IsDeleted onto item, overwriting what it held; item
		/// keeps its own IsDeleted. The target must not be null, because the first assignment
		/// dereferences it.
		/// </summary>
		public void CopyOrderItem(ref SalesOrder item)
		{
			item.Id = Id;
			item.CustomerId = CustomerId;
			item.TerritoryId = TerritoryId;
			item.RadiusOrderNumber = RadiusOrderNumber;
			item.PONumber = PONumber;
			item.Options = Options;
			item.RepNotes = RepNotes;
			item.Status = Status;
			item.ClientOrderNumber = ClientOrderNumber;
			item.ShipDate = ShipDate;
			item.lShipDate = lShipDate;
			item.ShipMethodId = ShipMethodId;
			item.ProcessNotes = ProcessNotes;
			item.TxnDate = TxnDate;
			item.lTxnDate = lTxnDate;
			item.ConfirmationDate = ConfirmationDate;
			item.lConfirmationDate = lConfirmationDate;
			item.SubmittedShipDate = SubmittedShipDate;
			item.lSubmittedShipDate = lSubmittedShipDate;
			item.SubmittedShipMethodId = SubmittedShipMethodId;
			item.Identifier = Identifier;
			item.Editted = Editted;
			item.Updated = Updated;
			item.lUpdated = lUpdated;
            item.Stage = Stage;
            item.OrdType = OrdType;
		}

		public bool[] GetOptionArray()
		{
			// The array has 17 slots so that option n sits at index n; index 0 is never set and
			// stays false. For example, Options = Option1 | Option3 gives true at b[1] and b[3]
			// and false in every other slot.
			bool[] b = new bool[17];
			// The test (Options & flag) == flag is true only when every bit of that flag is set in
			// Options.
			if ((Options & OrderOptions.Option1) == OrderOptions.Option1)
				b[1] = true;
			else
				b[1] = false;
			if ((Options & OrderOptions.Option2) == OrderOptions.Option2)
				b[2] = true;
			else
				b[2] = false;
			if ((Options & OrderOptions.Option3) == OrderOptions.Option3)
				b[3] = true;
			else
				b[3] = false;
			if ((Options & OrderOptions.Option4) == OrderOptions.Option4)
				b[4] = true;
			else
				b[4] = false;
			if ((Options & OrderOptions.Option5) == OrderOptions.Option5)
				b[5] = true;
			else
				b[5] = false;
			if ((Options & OrderOptions.Option6) == OrderOptions.Option6)
				b[6] = true;
			else
				b[6] = false;
			if ((Options & OrderOptions.Option7) == OrderOptions.Option7)
				b[7] = true;
			else
				b[7] = false;
			if ((Options & OrderOptions.Option8) == OrderOptions.Option8)
				b[8] = true;
			else
				b[8] = false;
			if ((Options & OrderOptions.Option9) == OrderOptions.Option9)
				b[9] = true;
			else
				b[9] = false;
			if ((Options & OrderOptions.Option10) == OrderOptions.Option10)
				b[10] = true;
			else
				b[10] = false;
			if ((Options & OrderOptions.Option11) == OrderOptions.Option11)
				b[11] = true;
			else
				b[11] = false;
			if ((Options & OrderOptions.Option12) == OrderOptions.Option12)
				b[12] = true;
			else
				b[12] = false;
			if ((Options & OrderOptions.Option13) == OrderOptions.Option13)
				b[13] = true;
			else
				b[13] = false;
			if ((Options & OrderOptions.Option14) == OrderOptions.Option14)
				b[14] = true;
			else
				b[14] = false;
			if ((Options & OrderOptions.Option15) == OrderOptions.Option15)
				b[15] = true;
			else
				b[15] = false;
			if ((Options & OrderOptions.Option16) == OrderOptions.Option16)
				b[16] = true;
			else
				b[16] = false;
			// Bits in Options outside Option1 to Option16 have no slot and are not reported.
			return b;
		}
		public void SetOptionsFromArray(bool[] bArray)
		{
			// Starting from Empty means the result depends only on bArray: earlier flags are
			// discarded, and a null array leaves Options empty.
			Options = OrderOptions.Empty;
			if (bArray != null)
			{
				// Each length check lets a shorter array set only the slots it has. Index 0 and
				// any index past 16 are ignored. For example, {false, true, true} sets Option1 |
				// Option2. Passing the output of GetOptionArray restores those 16 flags but drops
				// any other bits.
				if (bArray.Length > 1)
					if (bArray[1] == true)
						Options = Options | OrderOptions.Option1;
				if (bArray.Length > 2)
					if (bArray[2] == true)
						Options = Options | OrderOptions.Option2;
				if (bArray.Length > 3)
					if (bArray[3] == true)
						Options = Options | OrderOptions.Option3;
				if (bArray.Length > 4)
					if (bArray[4] == true)
						Options = Options | OrderOptions.Option4;
				if (bArray.Length > 5)
					if (bArray[5] == true)
						Options = Options | OrderOptions.Option5;
				if (bArray.Length > 6)
					if (bArray[6] == true)
						Options = Options | OrderOptions.Option6;
				if (bArray.Length > 7)
					if (bArray[7] == true)
						Options = Options | OrderOptions.Option7;
				if (bArray.Length > 8)
					if (bArray[8] == true)
						Options = Options | OrderOptions.Option8;
				if (bArray.Length > 9)
					if (bArray[9] == true)
						Options = Options | OrderOptions.Option9;
				if (bArray.Length > 10)
					if (bArray[10] == true)
						Options = Options | OrderOptions.Option10;
				if (bArray.Length > 11)
					if (bArray[11] == true)
						Options = Options | OrderOptions.Option11;
				if (bArray.Length > 12)
					if (bArray[12] == true)
						Options = Options | OrderOptions.Option12;
				if (bArray.Length > 13)
					if (bArray[13] == true)
						Options = Options | OrderOptions.Option13;
				if (bArray.Length > 14)
					if (bArray[14] == true)
						Options = Options | OrderOptions.Option14;
				if (bArray.Length > 15)
					if (bArray[15] == true)
						Options = Options | OrderOptions.Option15;
				if (bArray.Length > 16)
					if (bArray[16] == true)
						Options = Options | OrderOptions.Option16;
			}
		}

	}
}
