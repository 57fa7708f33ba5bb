/*
 * Declares the data shapes the app passes around: property bags for route stops, jobs, sales-order
 * delivery lines, invoices, receipts, device and app policies, metrics and check-in screens, plus
 * enums for statuses, refresh intervals, override names and button permissions. The types hold
 * almost no behaviour. Where a constructor exists, it only pre-fills lists, strings, a timestamp
 * or a Guid, so a new object has empty collections and "" instead of null. Two enums, StatusString
 * and SalesOrderStatus, are read by number in OrderStatusToColorConverter. Their declaration order
 * fixes those numbers, and so it fixes which color each status gets.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace GalreNix
{
	/// <summary>
	/// Success is 0 and Error is 1. OrderStatusToColorConverter returns ErrorColor only for Error
	/// and SuccessColor for every other MessageType value.
	/// </summary>
	public enum MessageType
	{
		Success,
		Error
	}
	/// <summary>
	/// Members are numbered from 0 in declaration order, Ready 0 through Tendered 8.
	/// OrderStatusToColorConverter gives each member its own color, so inserting or reordering
	/// members changes which number maps to which color wherever these values are stored as
	/// numbers.
	/// </summary>
	public enum SalesOrderStatus
	{
		Ready,
		Pending,
		Pick,
		InTransit,
		Delivered,
		Exception,
		Void,
		Stop,
		Tendered
	}
	/// <summary>
	/// One scheduled stop row. Action, item and status are strings, with their code meanings in the
	/// trailing comments, so checks on them are text comparisons rather than enum tests.
	/// </summary>
	public class StopSchedule
	{
		public int StopID { get; set; }
		public string SODeliveryNumber { get; set; }
		public string SODeliveryAction { get; set; } // 0-Pickup 1-Deliver
		public string SODeliveryItem { get; set; }
		public string SOStatus { get; set; } // 0-Ready 1-In Transit 2-Complete 3-Exception 4-Void 5-Stop
		public string SORouteNumber { get; set; }
	}
	/// <summary>
	/// Per-route stop payload: the route number, a finished flag, five per-category integer
	/// thresholds, two behaviour flags and the list of stops.
	/// </summary>
	public class StopsData
	{
		public string RouteNo { get; set; }
		public bool IsRouteFinished { get; set; }
		/// <summary>
		/// These five integers sit side by side, one per category. RouteMetrics has matching Coffee
		/// to Water fields, but there they are strings, so moving values between the two types
		/// needs a conversion.
		/// </summary>
		public int CoffeeGreaterOrEqual { get; set; }
		public int TeaGreaterOrEqual { get; set; }
		public int JuiceGreaterOrEqual { get; set; }
		public int SodaGreaterOrEqual { get; set; }
		public int WaterGreaterOrEqual { get; set; }
		public bool IsScanLabel { get; set; } // TRUE for 100% label assignment at DRIVER level(DO NOT CHANGE)
		public bool IsMultipleAccounts { get; set; }
		/// <summary>
		/// There is no initializer, so Stops is null on a new StopsData until it is assigned or
		/// deserialized.
		/// </summary>
		public List<Stop> Stops { get; set; }
	}
	/// <summary>
	/// Groups the company, driver, vehicle, trailer and route keys with job flags and the lists of
	/// jobs and job details.
	/// </summary>
	public class JobStartData
	{
		public string CompanyKey { get; set; }
		public string DriverKey { get; set; }
		public string VehicleKey { get; set; }
		public string TrailerKey { get; set; }
		public string RouteKey { get; set; }
		/// <summary>
		/// RouteSanitationComplete is a bool, while RouteTruckingComplete on the next line is a
		/// string, so the two completion markers are tested in different ways.
		/// </summary>
		public bool RouteSanitationComplete { get; set; }
		public string RouteTruckingComplete { get; set; }
		/// <summary>
		/// This is a plain int, not the RefreshRate enum declared further down. Inside this class
		/// the simple name RefreshRate refers to this property.
		/// </summary>
		public int RefreshRate { get; set; }
		public string ActiveJobKey { get; set; }
		public int JobID { get; set; }
		public bool IsPickupFlow { get; set; }
		public List<Job> Jobs { get; set; }
		public List<JobItem> JobDetails { get; set; }
		/// <summary>
		/// Both lists start empty. Code that reads Jobs.Count or JobDetails.Count on a new instance
		/// gets 0 instead of a null reference, unless null is assigned later.
		/// </summary>
		public JobStartData()
		{
			Jobs = new List<Job>();
			JobDetails = new List<JobItem>();
		}
	}
	/// <summary>
	/// One line of a job, keyed by JobDetailID and JobKey. It carries item identifiers, a quantity,
	/// a status code (meanings in the Status comment), packaging data and a start/end range.
	/// </summary>
	public class JobItem
	{
		public int JobDetailID { get; set; }
		public string JobKey { get; set; }
		public string UPC { get; set; }
		public string Barcode { get; set; }
		public string ItemDescription1 { get; set; }
		public string LotTracking { get; set; }
		public string JLNumber { get; set; }
		public int Quantity { get; set; }
		public int Status { get; set; } // 0-Pending 1-Done 2-Missing 3-Exception
		public bool IsScannable { get; set; }
		public bool Serialized { get; set; }
		public string CODTYPE { get; set; }
		public int PackagingKey { get; set; }
		public string PackagingDescription { get; set; }
		public int PackageQuantity { get; set; }
		public string OriginKey { get; set; }
		/// <summary>
		/// RangeStart and RangeEnd are strings. Comparing them directly orders them as text, so
		/// "10" sorts before "9" unless the caller parses them first.
		/// </summary>
		public string RangeStart { get; set; }
		public string RangeEnd { get; set; }
		public string IntegratorStartingAddress { get; set; }
		public int IntegratorLengthAddress { get; set; }
		public string IntegratorValidationTable { get; set; }
		public string IntegratorValidationColumn { get; set; }
	}
	/// <summary>
	/// Wraps a list of scanned items. The list has no initializer and stays null until set.
	/// </summary>
	public class ScanSection
	{
		public List<ScanItem> ScanDetail { get; set; }
	}
	public class ScanItem
	{
		public string UPC { get; set; }
		/// <summary>
		/// This quantity is decimal, unlike the int quantities on JobItem, so a scan can record
		/// fractional amounts.
		/// </summary>
		public decimal Quantity { get; set; }
		public string Barcode { get; set; }
		public string LotNumber { get; set; }
		/// <summary>
		/// Null on a new ScanItem. A scan with no exceptions may carry null here rather than an
		/// empty list.
		/// </summary>
		public List<ScanException> ScanExceptions { get; set; }
	}
	/// <summary>
	/// Pairs an integer value with a unit-of-measure string.
	/// </summary>
	public class ScanException
	{
		public int Value { get; set; }
		public string UOM { get; set; }
	}
	/// <summary>
	/// Delivery line for a sales order. It has the same properties as SODeliveryItem2 but no
	/// constructor, so its strings start as null where SODeliveryItem2's start as "".
	/// </summary>
	public class SODeliveryItem
	{
		public string Serial { get; set; }
		public int Status { get; set; }
		/// <summary>
		/// EnteredAmount, LotQuantity and TotalDelivery are decimal, while DeliveryQuantity and
		/// ActualQuantity are int. Arithmetic that mixes them converts the ints to decimal.
		/// </summary>
		public decimal EnteredAmount { get; set; }
		public string ItemDescription1 { get; set; }
		public decimal LotQuantity { get; set; }
		public string LotNumber { get; set; }
		public int SONumber { get; set; }
		public string UPC { get; set; }
		public string ItemDetailRowPointer { get; set; }
		public string Barcode { get; set; }
		public int SODeliveryNumber { get; set; }
		public decimal TotalDelivery { get; set; }
		public int DeliveryQuantity { get; set; }
		public int ActualQuantity { get; set; }
		public string LotTracking { get; set; }
		public int ItemPackagingID { get; set; }
		public string JLNumber { get; set; }
		public string jlexpirationdate { get; set; }
		public string jlstatus { get; set; }
		public int jlqtyentered { get; set; }
		public int jlqtytotal { get; set; }
		public string Slstat { get; set; }
	}
	/// <summary>
	/// Delivery line indexed by RowNumber, with a decimal Session value. Its other fields share
	/// their names and types with SODeliveryItem.
	/// </summary>
	public class TSODeliveryItem
	{
		public int RowNumber { get; set; }
		public string UPC { get; set; }
		public string Barcode { get; set; }
		public decimal TotalDelivery { get; set; }
		public decimal EnteredAmount { get; set; }
		public int DeliveryQuantity { get; set; }
		public int ActualQuantity { get; set; }
		public string LotTracking { get; set; }
		public int ItemPackagingID { get; set; }
		public string ItemDescription1 { get; set; }
		public string JLNumber { get; set; }
		public int Status { get; set; }
		public decimal Session { get; set; }
	}
	/// <summary>
	/// Same fields as SpecialOrder2 but with no constructor, so the string fields start as null
	/// here.
	/// </summary>
	public class SpecialOrder
	{
		public string RouteNumber { get; set; }
		public string ItemDescription1 { get; set; }
		public int SONumber { get; set; }
		public string DeliveryAction { get; set; }
		public decimal ThresholdPercentage { get; set; }
		public string ExceptionView { get; set; }
		public string SerializedPickup { get; set; }
		/// <summary>
		/// AllowNegative is an int rather than a bool, so callers test it against a number.
		/// </summary>
		public int AllowNegative { get; set; }
		public string CODType { get; set; }

	}
	public class SODeliveryItem2
	{
		// SOD.Serial, SOD.Status, SOD.EnteredAmount, ItemDescription1
		// DeliveryQuantity, ActualQuantity, LotQuantity, LotNumber, SODeliveryItem.SONumber, UPC, 
		// ItemDetailRowPointer, Barcode, SODD.SODeliveryNumber, TotalDelivery, LotTracking,
		// ItemPackagingID,JLNumber, jlexpirationdate, jlstatus, jlqtyentered, jlqtytotal, SODD.Slstatus
		public SODeliveryItem2()
		{
			// The constructor sets all eleven string properties to "", so string methods and
			// bindings on a fresh instance see an empty value, not null. Numeric fields keep their
			// default of 0.
			Serial = string.Empty;
			LotTracking = string.Empty;
			JLNumber = string.Empty;
			jlexpirationdate = string.Empty;
			jlstatus = string.Empty;
			Slstat = string.Empty;
			ItemDescription1 = string.Empty;
			LotNumber = string.Empty;
			UPC = string.Empty;
			ItemDetailRowPointer = string.Empty;
			Barcode = string.Empty;
		}
		public string Serial { get; set; }
		public int Status { get; set; }
		public decimal EnteredAmount { get; set; }
		public string ItemDescription1 { get; set; }
		public decimal LotQuantity { get; set; }
		public int SONumber { get; set; }
		public string UPC { get; set; }
		public string ItemDetailRowPointer { get; set; }
		public string Barcode { get; set; }
		public int SODeliveryNumber { get; set; }
		public decimal TotalDelivery { get; set; }
		public int DeliveryQuantity { get; set; }
		public int ActualQuantity { get; set; }
		public string LotTracking { get; set; }
		public int ItemPackagingID { get; set; }
		public string JLNumber { get; set; }
		public string jlexpirationdate { get; set; }
		public string jlstatus { get; set; }
		public int jlqtyentered { get; set; }
		public int jlqtytotal { get; set; }
		public string Slstat { get; set; }
		public string LotNumber { get; set; }

	}
	public class SpecialOrder2
	{
		public SpecialOrder2()
		{
			// All six string properties start as "". ThresholdPercentage, SONumber and
			// AllowNegative keep their default of 0.
			ExceptionView = string.Empty;
			SerializedPickup = string.Empty;
			CODType = string.Empty;
			ItemDescription1 = string.Empty;
			RouteNumber = string.Empty;
			DeliveryAction = string.Empty;
		}
		// SALESORDER.RouteNo, ItemDescription1, SONUMBER, DeliveryAction, ThresholdPercentage, ExceptionView, SerializedPickup, AllowNegative, CODType
		public string RouteNumber { get; set; }
		public string ItemDescription1 { get; set; }
		public int SONumber { get; set; }
		public string DeliveryAction { get; set; }
		public decimal ThresholdPercentage { get; set; }
		public string ExceptionView { get; set; }
		public string SerializedPickup { get; set; }
		public int AllowNegative { get; set; }
		public string CODType { get; set; }
	}
	/// <summary>
	/// Transfer-order line. lrcount is decimal, like TotalDelivery and EnteredAmount, while
	/// DeliveryQuantity and ItemPackagingID are int.
	/// </summary>
	public class SOTransferOrder
	{
		public string ItemDescription1 { get; set; }
		public decimal TotalDelivery { get; set; }
		public string UPC { get; set; }
		public int RowNumber { get; set; }
		public decimal lrcount { get; set; }
		public string ItemDetailRowPointer { get; set; }
		public decimal EnteredAmount { get; set; }
		public int DeliveryQuantity { get; set; }
		public string LotTracking { get; set; }
		public int ItemPackagingID { get; set; }
		public string Barcode { get; set; }
	}
	/// <summary>
	/// Never is 0 and Every5minutes is 4. The enum only names the choices and holds no interval
	/// lengths, so turning a member into seconds happens wherever it is used.
	/// </summary>
	public enum RefreshRate
	{
		Never,
		Every30seconds,
		Every1minute,
		Every3minutes,
		Every5minutes
	}

	#region Metrics Classes
	/// <summary>
	/// Pairs an integer TimeWindow with a list of Metric entries. The list has no initializer.
	/// </summary>
	public class DriverMetricsData
	{
		public int TimeWindow { get; set; }
		public List<Metric> Metrics { get; set; }
	}

	/// <summary>
	/// Same shape as DriverMetricsData, but the list holds MetricDetail entries. It is also null
	/// until assigned.
	/// </summary>
	public class DriverDetailMetricsData
	{
		public int TimeWindow { get; set; }
		public List<MetricDetail> MetricDetails { get; set; }
	}
	#endregion

	#region Config Classes
	/// <summary>
	/// Holds the app secret pair, the company code and the list of LombardAccount entries. The list
	/// is null until assigned.
	/// </summary>
	public class ConfigData
	{
		public string AppSecret { get; set; }
		public string AppSecretKey { get; set; }
		public string CompanyCode { get; set; }
		public List<LombardAccount> LombardAccounts { get; set; }
	}
	#endregion

	#region LombardAccount Class
	public class LombardAccount
	{
		/// <summary>
		/// CreatedAt defaults to the local time at construction. A deserializer or caller that sets
		/// CreatedAt afterwards replaces that value.
		/// </summary>
		public LombardAccount()
		{
			CreatedAt = DateTime.Now;
		}
		public string AccountName { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public DateTime CreatedAt { get; set; }
		/// <summary>
		/// A plain flag. This class does not stop several entries in one list from all being marked
		/// default.
		/// </summary>
		public bool IsDefault { get; set; }
	}
	#endregion

	#region Delegates

	/// <summary>
	/// Helper declaration of a generic void delegate
	/// </summary>
	public delegate void VoidDelegate();
	/// <summary>
	/// Helper declaration of a generic delegate
	/// </summary>
	/// <typeparam name="T">Generic parameter</typeparam>
	/// <param name="value">Generic parameter being sent as a value</param>
	public delegate void GenericDelegate<T>(T value);
	/// <summary>
	/// Helper declaration of a generic delegate
	/// </summary>
	/// <typeparam name="T">Generic parameter</typeparam>
	/// <param name="value">Generic parameter sent as a reference</param>
	public delegate void GenericDelegateReference<T>(ref T value);
	/// <summary>
	/// Helper declaration of a generic void delegate
	/// </summary>
	/// <typeparam name="T">Generic parameter</typeparam>
	/// <typeparam name="U">Generic parameter</typeparam>
	/// <param name="value1">Generic parameter 1</param>
	/// <param name="value2">Generic parameter 2</param>
	public delegate void GenericVoidDelegate<T, U>(T value1, U value2);
	/// <summary>
	/// Helper declaration of a generic void delegate
	/// </summary>
	/// <typeparam name="T">Generic parameter 1</typeparam>
	/// <typeparam name="U">Generic parameter 2</typeparam>
	/// <typeparam name="V">Generic parameter 3</typeparam>
	/// <param name="value1">Generic parameter 1</param>
	/// <param name="value2">Generic parameter 2</param>
	/// <param name="value3">Generic parameter 3</param>
	public delegate void GenericVoidDelegate<T, U, V>(T value1, U value2, V value3);
	/// <summary>
	/// Helper declaration of a generic void delegate
	/// </summary>
	/// <typeparam name="T">Generic parameter 1</typeparam>
	/// <typeparam name="U">Generic parameter 2</typeparam>
	/// <typeparam name="V">Generic parameter 3</typeparam>
	/// <typeparam name="W">Generic parameter 4</typeparam>
	/// <param name="value1">Generic parameter 1</param>
	/// <param name="value2">Generic parameter 2</param>
	/// <param name="value3">Generic parameter 3</param>
	/// <param name="value4">Generic parameter 4</param>
	public delegate void GenericVoidDelegate<T, U, V, W>(T value1, U value2, V value3, W value4);
	#endregion

	#region Device and App Policies Classes
	public class DeviceAndAppPolicies
	{
		/// <summary>
		/// Only Cameras, DevicePolicy and AppPolicy are created here. School, Organization,
		/// TrainingArticles and Overrides stay null until set, so code that reads them has to check
		/// for null.
		/// </summary>
		public DeviceAndAppPolicies()
		{
			Cameras = new List<Camera>();
			this.DevicePolicy = new DevicePolicy();
			this.AppPolicy = new AppPolicy();
		}

		public string CompanyCode { get; set; }
		public School School { get; set; }
		public Organization Organization { get; set; }
		public List<TrainingArticle> TrainingArticles { get; set; }
		public List<Override> Overrides { get; set; }
		public DevicePolicy DevicePolicy { get; set; }
		public AppPolicy AppPolicy { get; set; }
		public List<Camera> Cameras { get; set; }
		/// <summary>
		/// These flag names match ones on StopsData. The two objects keep separate values, and
		/// nothing in these types keeps them in step.
		/// </summary>
		public bool IsMultipleAccounts { get; set; }
		public bool IsScanLabel { get; set; }
		public bool IsExceptionsShown { get; set; }
	}

	public class Organization
	{
		public string OrganizationID { set; get; }
		public bool IsRandomQuizzesEnabled { get; set; }
		/// <summary>
		/// A whole-number percentage. No range is enforced here, so values below 0 or above 100 are
		/// stored as given.
		/// </summary>
		public int RandomPercentage { get; set; }
	}

	public class School
	{
		public string SchoolID { set; get; }
		public string Name { get; set; }
		/// <summary>
		/// Latitude and Longitude are nullable, so a school without coordinates has null rather
		/// than 0,0. SchoolRange is a plain int.
		/// </summary>
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public int SchoolRange { get; set; }
	}

	#region Overrides
	/// <summary>
	/// One override setting. OverrideName picks the setting from OverrideType, Value holds it, and
	/// Locked is a separate flag stored beside it.
	/// </summary>
	public class Override
	{
		public string OverrideID { get; set; }
		public string TeamID { get; set; }
		public OverrideType OverrideName { get; set; }
		public bool Value { get; set; }
		public bool Locked { get; set; }
	}

	/// <summary>
	/// Members are numbered 0 to 10 in order, AllowDimScreen 0 through LockAppOrientation 10. If
	/// overrides are stored or sent as numbers, reordering members changes their meaning.
	/// </summary>
	public enum OverrideType
	{
		AllowDimScreen,
		AllowStandByMode,
		AllowSyncAfterOnline,
		AutomaticallyStartSync,
		ConfirmOnClockOut,
		DisplayOnFreeUseMessage,
		EnableSingleRouteLogin,
		AllowLocationDataCollecting,
		StartNavigationAfterRouteAssignment,
		StopNavigationAfterRouteEnd,
		LockAppOrientation
	}

	/// <summary>
	/// Interface IOverride.
	/// </summary>
	public interface IOverride
	{
		/// <summary>
		/// IOverride has the same five members as Override, but Override does not declare this
		/// interface. An Override instance therefore cannot be passed where IOverride is expected
		/// without adapting it.
		/// </summary>
		string OverrideID { get; set; }
		string TeamID { get; set; }
		OverrideType OverrideName { get; set; }
		bool Value { get; set; }
		bool Locked { get; set; }
	}

	#endregion

	/// <summary>
	/// Pairs a numeric camera ID with its display name.
	/// </summary>
	public class Camera
	{
		public int CameraID { get; set; }
		public string CameraName { get; set; }
	}

	/// <summary>
	/// Each policy is a bool switch tied to an OrganizationID string. DeviceAndAppPolicies creates
	/// an empty instance, so every switch starts false.
	/// </summary>
	public class DevicePolicy
	{
		public string OrganizationID { set; get; }
		public bool CameraPolicy { get; set; }
		public bool ContrastPolicy { get; set; }
		public bool ScreenBrightnessPolicy { get; set; }
		public bool ScreenDisplayPolicy { get; set; }
		public bool VolumesPolicy { get; set; }
	}
	/// <summary>
	/// Two bool switches tied to an OrganizationID, also created empty by DeviceAndAppPolicies, so
	/// both start false.
	/// </summary>
	public class AppPolicy
	{
		public string OrganizationID { set; get; }
		public bool ProfileManagementPolicy { get; set; }
		public bool FasInvoiceScanPolicy { get; set; }
	}

	/// <summary>
	/// LastModifiedAt and Size are nullable for articles that lack them. URL holds a Uri object
	/// rather than raw text.
	/// </summary>
	public class TrainingArticle
	{
		public string TrainingArticleID { get; set; }
		public string Title { get; set; }
		public DateTime? LastModifiedAt { get; set; }
		public int? Size { get; set; }
		public Uri URL { get; set; }
	}

	/// <summary>
	/// Pairs an integer result code with its message text.
	/// </summary>
	public class JobStrategyData
	{
		public int JobStrategyResult { get; set; }
		public string JobStrategyMessage { get; set; }
	}

	/// <summary>
	/// A receipt record. Prices, quantities, gauges and temperatures are decimal, while ReceiptFsc
	/// and ReceiptDateToken are nullable. ReceiptStatus is an int property, not the ReceiptStatus
	/// enum declared below.
	/// </summary>
	public class DriverReceipt
	{
		public string ReceiptNoteKey { get; set; }
		public string ReceiptVoucherKey { get; set; }
		public string ReceiptDriver { get; set; }
		public DateTime? ReceiptDateToken { get; set; }
		public string ReceiptVehicle { get; set; }
		public string ReceiptVendor { get; set; }
		public string ReceiptGrade { get; set; }
		public string ReceiptGravity { get; set; }
		public decimal ReceiptPrice { get; set; }
		public decimal? ReceiptFsc { get; set; }
		public string ReceiptDetailKey { get; set; }
		public decimal ReceiptQuantity { get; set; }
		public string ReceiptSealNumber { get; set; }
		public int ReceiptStatus { get; set; }
		public string ReceiptWell { get; set; }
		public string ReceiptCounty { get; set; }
		public string ReceiptState { get; set; }
		public string ReceiptLsedCOO { get; set; }
		public string ReceiptPermit { get; set; }
		public string ReceiptLocalTax { get; set; }
		public string ReceiptStateTax { get; set; }
		public string ReceiptSignature { get; set; }
		public string ReceiptFileName { get; set; }
		public decimal ReceiptTankSize { get; set; }
		/// <summary>
		/// Scan-in and scan-out times are strings, not DateTime, so they are compared as text
		/// unless parsed first.
		/// </summary>
		public string ReceiptDateScanIn { get; set; }
		public string ReceiptDateScanOut { get; set; }
		public decimal ReceiptQuantityLoad { get; set; }
		public decimal ReceiptGaugeIn { get; set; }
		public decimal ReceiptGaugeOut { get; set; }
		public decimal ReceiptTemperatureIn { get; set; }
		public decimal ReceiptTemperatureOut { get; set; }
		public decimal ReceiptGaugeQuantityIn { get; set; }
		public decimal ReceiptGaugeQuantityOut { get; set; }
		public string ReceiptMeter { get; set; }
		public string Version { get; set; }
		public string Username { get; set; }
		public string DeviceID { get; set; }
	}

	/// <summary>
	/// OPENED is 0, CLOSED is 1 and SIGNED is 2. Casting DriverReceipt.ReceiptStatus to this enum
	/// gives these names for 0 to 2 and an unnamed value for any other number.
	/// </summary>
	public enum ReceiptStatus
	{
		OPENED,
		CLOSED,
		SIGNED
	}

	#endregion

	#region Customer Account History
	/// <summary>
	/// ID is a string here, while LastCustomerInfo uses an int ID for the same role.
	/// </summary>
	public class CustomerRoute
	{
		public string ID { get; set; }
		public DateTime Date { get; set; }
		public string Route { get; set; }
	}

	/// <summary>
	/// Records one customer account with the date it was recorded, keyed by an int ID.
	/// </summary>
	public class LastCustomerInfo
	{
		public int ID { get; set; }
		public DateTime Date { get; set; }
		public int CustomerAccountID { get; set; }
		public string CustomerAccountName { get; set; }
	}
	#endregion

	/// <summary>
	/// Pendiente is 0, Listo is 1 and Stop is 2. OrderStatusToColorConverter maps int 0 to
	/// PendingColor and 1 to ReadyColor, and sends every other int, including 2, to StopColor.
	/// </summary>
	public enum StatusString
	{
		Pendiente,
		Listo,
		Stop
	}

	/// <summary>
	/// A stop list row. ClosedAt is nullable, so a stop with no close time holds null. CODType is
	/// an int here, while several other types keep CODType as a string.
	/// </summary>
	public class StopList
	{
		public string SONumber { get; set; } // PONumber
		public string SOField { get; set; }  // SONumber
		public string CustomerAccount { get; set; }
		public int Status { get; set; } // 1 - 2 - 3 - 4 - 9 
		public bool HasPOD { get; set; }
		public DateTime? ClosedAt { get; set; }
		public int CODType { get; set; }
		public string PhoneContact { get; set; }
		public string FaxContact { get; set; }
	}

	/// <summary>
	/// One JL upload line: the item row pointer, an optional close time, a quantity and a
	/// serialized flag.
	/// </summary>
	public class UploadJLOrder
	{
		public string ItemDetailRowPointer { get; set; }
		public DateTime? ClosedAt { get; set; }
		public int Quantity { get; set; }
		public bool IsSerialized { get; set; }
	}

	/// <summary>
	/// Invoice header with amounts, weights and quantities in double. Meter, ticket, degree and
	/// temperature readings are nullable, so an absent reading is null rather than 0.
	/// </summary>
	public class FASInvoiceData
	{
		public string Invoice { get; set; }
		public string OldInvoice { get; set; }
		public double InvoiceAmt { get; set; }
		public string InvoiceKey { get; set; }
		public string FSCKey { get; set; }
		public double FSC { get; set; }
		public string Pickup { get; set; }
		public string OtherPickup { get; set; }
		public double Gallons { get; set; }
		public double WeightTotal { get; set; }
		public double WeightFSC { get; set; }
		public DateTime LoadDate { get; set; }
		public string Hose { get; set; }
		public double StartUpDown { get; set; }
		/// <summary>
		/// OpeningMeter, ClosingMeter and TotalMeter are separate nullable values. Nothing in this
		/// class derives TotalMeter from the other two.
		/// </summary>
		public double? OpeningMeter { get; set; }
		public double? ClosingMeter { get; set; }
		public double? TotalMeter { get; set; }
		public string PrimaryTicket { get; set; }
		public string DriverTicket { get; set; }
		public string Seal { get; set; }
		public string BolOrAssignment { get; set; }
		public int Gravity { get; set; }
		public int Degrees { get; set; }
		public double Quantity { get; set; }
		public int QuantitySource { get; set; }
		public string Meter { get; set; }
		public double? Ticket { get; set; }
		public string ProrationOptions { get; set; }
		public bool QuantityOverride { get; set; }
		public double? WeightedDegree { get; set; }
		public double? Temperature { get; set; }
		public double OriginQuantityGross { get; set; }
		public double OriginQuantityNet { get; set; }
		public double DestinationQuantityGross { get; set; }
		public double DestinationQuantityNet { get; set; }
		public string CustomerKey { get; set; }
		public string CustomerHostKey { get; set; }
		public string CustomerName { get; set; }
		public string PurchaseDesc { get; set; }
		public string PurConTrans { get; set; }
		public string SalesDesc { get; set; }
		public string SalConTrans { get; set; }
		public string IntegratorOption { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public bool? MeterRollever { get; set; }
		public int? MeterMaximumValue { get; set; }
		public string Deductions { get; set; }
		public string DriverID { get; set; }
		public string AppDriverID { get; set; }
		public string DriverKey { get; set; }
		public string DriverName { get; set; }
		public string TransportKey { get; set; }
		public string TransportName { get; set; }
		public double TransportFreight { get; set; }
		public string VehicleKey { get; set; }
		public string VehicleID { get; set; }
		public int StatusQA { get; set; }
		public string Observations { get; set; }
		public int Status { get; set; }
		public int InvoiceType { get; set; }
		public string DeviceID { get; set; }

		/// <summary>
		/// Every string property starts as "". Numbers start at 0, nullable readings at null, and
		/// LoadDate at DateTime.MinValue until it is set.
		/// </summary>
		public FASInvoiceData()
		{
			Invoice = string.Empty;
			OldInvoice = string.Empty;
			InvoiceKey = string.Empty;
			FSCKey = string.Empty;
			Pickup = string.Empty;
			OtherPickup = string.Empty;
			Hose = string.Empty;
			PrimaryTicket = string.Empty;
			DriverTicket = string.Empty;
			Seal = string.Empty;
			BolOrAssignment = string.Empty;
			Meter = string.Empty;
			ProrationOptions = string.Empty;
			CustomerKey = string.Empty;
			CustomerHostKey = string.Empty;
			CustomerName = string.Empty;
			PurchaseDesc = string.Empty;
			PurConTrans = string.Empty;
			SalesDesc = string.Empty;
			SalConTrans = string.Empty;
			IntegratorOption = string.Empty;
			Address1 = string.Empty;
			Address2 = string.Empty;
			City = string.Empty;
			State = string.Empty;
			Zip = string.Empty;
			Deductions = string.Empty;
			DriverID = string.Empty;
			AppDriverID = string.Empty;
			DriverKey = string.Empty;
			DriverName = string.Empty;
			TransportKey = string.Empty;
			TransportName = string.Empty;
			VehicleKey = string.Empty;
			VehicleID = string.Empty;
			Observations = string.Empty;
			DeviceID = string.Empty;
			DriverName = string.Empty;
		}
	}

	public class FASInvoice
	{
		public FASInvoiceData Invoice { get; set; }
		public List<FASInvoiceDetail> Details { get; set; }
		/// <summary>
		/// Both parts exist from construction, so Invoice fields and Details.Count can be read on a
		/// new FASInvoice without null checks.
		/// </summary>
		public FASInvoice()
		{
			Invoice = new FASInvoiceData();
			Details = new List<FASInvoiceDetail>();
		}
	}

	public class FASInvoiceDetail
	{
		public string Invoice { get; set; }
		public string Source { get; set; }
		public string LineItem { get; set; }
		public string ItemCode { get; set; }
		public string Description { get; set; }
		public string Sat { get; set; }
		public double Quantity { get; set; }
		public string UnitMeasure { get; set; }
		public int Gravity { get; set; }
		public int Degrees { get; set; }
		public double WeightedDegree { get; set; }
		public double FSCPercentage { get; set; }
		public double FSCAmount { get; set; }
		public double Prorate { get; set; }
		public double UnitPrice { get; set; }
		public double Amount { get; set; }
		public string IntegratorOption { get; set; }
		public string Pickup { get; set; }
		public double WeightTotal { get; set; }
		public double WeightFSC { get; set; }
		public string PurchaseDesc { get; set; }
		public string PurConTrans { get; set; }
		public string SalesDesc { get; set; }
		public string SalConTrans { get; set; }
		public string PONumber { get; set; }
		public double Tax { get; set; }
		public string TempBOL { get; set; }

		/// <summary>
		/// All fifteen string fields start as "". Quantities, prices and percentages stay at 0.
		/// </summary>
		public FASInvoiceDetail()
		{
			Invoice = string.Empty;
			Source = string.Empty;
			LineItem = string.Empty;
			ItemCode = string.Empty;
			Description = string.Empty;
			Sat = string.Empty;
			UnitMeasure = string.Empty;
			IntegratorOption = string.Empty;
			Pickup = string.Empty;
			PurchaseDesc = string.Empty;
			PurConTrans = string.Empty;
			SalesDesc = string.Empty;
			SalConTrans = string.Empty;
			PONumber = string.Empty;
			TempBOL = string.Empty;
		}
	}

	/// <summary>
	/// Same header fields as FASInvoiceData, except that it adds AssgDetailKey and lacks
	/// OldInvoice, InvoiceType and DeviceID.
	/// </summary>
	public class LogisticsInvoiceData
	{
		public string Invoice { get; set; }
		public string InvoiceKey { get; set; }
		public double InvoiceAmt { get; set; }
		public string FSCKey { get; set; }
		public double FSC { get; set; }
		public string Pickup { get; set; }
		public string OtherPickup { get; set; }
		public double Gallons { get; set; }
		public double WeightTotal { get; set; }
		public double WeightFSC { get; set; }
		public DateTime LoadDate { get; set; }
		public string Hose { get; set; }
		public double StartUpDown { get; set; }
		public double? OpeningMeter { get; set; }
		public double? ClosingMeter { get; set; }
		public double? TotalMeter { get; set; }
		public string PrimaryTicket { get; set; }
		public string DriverTicket { get; set; }
		public string Seal { get; set; }
		public string BolOrAssignment { get; set; }
		public int Gravity { get; set; }
		public int Degrees { get; set; }
		public double Quantity { get; set; }
		public int QuantitySource { get; set; }
		public string Meter { get; set; }
		public double? Ticket { get; set; }
		public string ProrationOptions { get; set; }
		public bool QuantityOverride { get; set; }
		public double? WeightedDegree { get; set; }
		public double? Temperature { get; set; }
		public double OriginQuantityGross { get; set; }
		public double OriginQuantityNet { get; set; }
		public double DestinationQuantityGross { get; set; }
		public double DestinationQuantityNet { get; set; }
		public string CustomerKey { get; set; }
		public string CustomerHostKey { get; set; }
		public string CustomerName { get; set; }
		public string PurchaseDesc { get; set; }
		public string PurConTrans { get; set; }
		public string SalesDesc { get; set; }
		public string SalConTrans { get; set; }
		public string IntegratorOption { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public bool? MeterRollever { get; set; }
		public int? MeterMaximumValue { get; set; }
		public string Deductions { get; set; }
		public string DriverID { get; set; }
		public string AppDriverID { get; set; }
		public string DriverKey { get; set; }
		public string DriverName { get; set; }
		public string TransportKey { get; set; }
		public string TransportName { get; set; }
		public double TransportFreight { get; set; }
		public string VehicleKey { get; set; }
		public string VehicleID { get; set; }
		public int StatusQA { get; set; }
		public string Observations { get; set; }
		public int Status { get; set; }
		public string AssgDetailKey { get; set; }

		/// <summary>
		/// Every string property starts as "", including AssgDetailKey. Numbers stay at 0 and
		/// nullable readings at null.
		/// </summary>
		public LogisticsInvoiceData()
		{
			Invoice = string.Empty;
			InvoiceKey = string.Empty;
			FSCKey = string.Empty;
			Pickup = string.Empty;
			OtherPickup = string.Empty;
			Hose = string.Empty;
			PrimaryTicket = string.Empty;
			DriverTicket = string.Empty;
			Seal = string.Empty;
			BolOrAssignment = string.Empty;
			Meter = string.Empty;
			ProrationOptions = string.Empty;
			CustomerKey = string.Empty;
			CustomerHostKey = string.Empty;
			CustomerName = string.Empty;
			PurchaseDesc = string.Empty;
			PurConTrans = string.Empty;
			SalesDesc = string.Empty;
			SalConTrans = string.Empty;
			IntegratorOption = string.Empty;
			Address1 = string.Empty;
			Address2 = string.Empty;
			City = string.Empty;
			State = string.Empty;
			Zip = string.Empty;
			Deductions = string.Empty;
			DriverID = string.Empty;
			AppDriverID = string.Empty;
			DriverKey = string.Empty;
			DriverName = string.Empty;
			TransportKey = string.Empty;
			TransportName = string.Empty;
			VehicleKey = string.Empty;
			VehicleID = string.Empty;
			Observations = string.Empty;
			AssgDetailKey = string.Empty;
		}
	}

	// Data type for ContextMenu (3-dot button for opening collection) Command Params on OpenCollection view
	public class ContextMenuSetting
	{
		public string Name { get; set; }
		/// <summary>
		/// ActionCommand is an ICommand. ParamValue is an untyped object, so whatever handles the
		/// command must cast it to the type it expects.
		/// </summary>
		public ICommand ActionCommand { get; set; }
		public string IconImg { get; set; }
		public object ParamValue { get; set; }
	}

	/// <summary>
	/// One checklist answer: an item key and its yes/no response.
	/// </summary>
	public class DailyCheckListItem
	{
		public string ItemKey { get; set; }
		public bool ItemBoolResponse { get; set; }
	}

	public class DailyCheckTruck
	{
		/// <summary>
		/// Items starts empty. The other fields, including SyncTime and the nullable coordinates,
		/// stay null until filled.
		/// </summary>
		public DailyCheckTruck()
		{
			Items = new List<DailyCheckListItem>();
		}
		public string VehicleKey { get; set; }
		public string VehicleID { get; set; }
		public string DriverKey { get; set; }
		public string DriverName { get; set; }
		public string RouteKey { get; set; }
		public string TrailerID { get; set; }
		public string Status { get; set; }
		public int MetricOne { get; set; }
		public int MetricTwo { get; set; }
		public string TextOne { get; set; }
		public string TextTwo { get; set; }
		public DateTime? SyncTime { get; set; }
		public string LocationKey { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public List<DailyCheckListItem> Items { get; set; }
	}

	/// <summary>
	/// ActiveMeter and ActiveHistogram are strings here, while HistogramItemData keeps activeMeter
	/// as an int.
	/// </summary>
	public class DailyCheckoutItems
	{
		public string RowPointer { get; set; }
		public string ActiveMeter { get; set; }
		public string ActiveHistogram { get; set; }
		public string Truck { get; set; }
	}

	/// <summary>
	/// Pairs the vehicle list with a WorkingTimeHours value. TrailerListResponse has the same shape
	/// for trailers.
	/// </summary>
	public class VehicleListResponse
	{
		public List<Vehicle> Vehicles { get; set; }
		public int WorkingTimeHours { get; set; }
	}

	public class CapturedDataResponse
	{
		public int WorkingTimeHours { get; set; }
	}

	/// <summary>
	/// Stops and Events are plain strings, not lists, so any structure inside them has to be parsed
	/// by whoever reads them.
	/// </summary>
	public class RouteJSON
	{
		public string RouteKey { get; set; }
		public string HostID { get; set; }
		public string CompanyKey { get; set; }
		public string CompanyName { get; set; }
		public string DriverKey { get; set; }
		public string VehicleKey { get; set; }
		public string TrailerKey { get; set; }
		public string RouteOrigin { get; set; }
		public string Stops { get; set; }
		public string Events { get; set; }
	}

	/// <summary>
	/// A reduced invoice header with no constructor, so every string starts as null. FASInvoiceData
	/// and LogisticsInvoiceData start theirs as "".
	/// </summary>
	public class DriverLogisticsInvoiceData
	{
		public string Invoice { get; set; }
		public double InvoiceAmt { get; set; }
		public string FSCKey { get; set; }
		public double FSC { get; set; }
		public string Pickup { get; set; }
		public string OtherPickup { get; set; }
		public double Gallons { get; set; }
		public double WeightTotal { get; set; }
		public double WeightFSC { get; set; }
		public DateTime LoadDate { get; set; }
		public string Hose { get; set; }
		public double StartUpDown { get; set; }
		public double? OpeningMeter { get; set; }
		public double? ClosingMeter { get; set; }
		public double? TotalMeter { get; set; }
		public string PrimaryTicket { get; set; }
		public string DriverTicket { get; set; }
		public string Seal { get; set; }
		public string BolOrAssignment { get; set; }
		public int Gravity { get; set; }
		public int Degrees { get; set; }
		public double Quantity { get; set; }
		public int QuantitySource { get; set; }
		public string Meter { get; set; }
		public double? Ticket { get; set; }
		public string ProrationOptions { get; set; }
		public bool QuantityOverride { get; set; }
		public string CustomerKey { get; set; }
		public string CustomerHostKey { get; set; }
		public string CustomerName { get; set; }
		public string PurchaseDesc { get; set; }
		public string PurConTrans { get; set; }
		public string SalesDesc { get; set; }
		public string SalConTrans { get; set; }
		public string IntegratorOption { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public bool? MeterRollever { get; set; }
		public int? MeterMaximumValue { get; set; }
	}

	/// <summary>
	/// Value picks the color when bound through OrderStatusToColorConverter: Error gives ErrorColor
	/// and Success gives SuccessColor. Message carries the text to show.
	/// </summary>
	public class ValidationMessage
	{
		public MessageType Value { get; set; }
		public string Message { get; set; }
	}

	public class LansaWebServiceException : Exception
	{
		/// <summary>
		/// The only constructor takes both a message and an inner exception, so the original
		/// failure is always kept in InnerException.
		/// </summary>
		public LansaWebServiceException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Gauge, temperature and quantity are whole numbers. FuelGaugeTemperature holds upper values
	/// as ints, but nothing here compares a Fuel against them.
	/// </summary>
	public class Fuel
	{
		public string FuelCode { get; set; }
		public string FuelDescription { get; set; }
		public int FuelGauge { get; set; }
		public int FuelTemp { get; set; }
		public int FuelQuantity { get; set; }
	}

	/// <summary>
	/// A shorter form of Accepting without the name, min, max and signed fields. AccAppliactionDate
	/// is a string in both types.
	/// </summary>
	public class AcceptingData
	{
		public string AccRowPointer { get; set; }
		public string VanRowPointer { get; set; }
		public int AccQuantity { get; set; }
		public string AccArticleKey { get; set; }
		public string AccReasonKey { get; set; }
		public string AccAppliactionDate { get; set; }
	}
	public class Accepting
	{
		public string AccRowPointer { get; set; }
		public string VanRowPointer { get; set; }
		public string AccArticleKey { get; set; }
		public string AccadaName { get; set; }
		public int AccQuantity { get; set; }
		/// <summary>
		/// AccMax and AccMin are stored beside AccQuantity. This class does not check that the
		/// quantity lies between them.
		/// </summary>
		public int AccMax { get; set; }
		public int AccMin { get; set; }
		public string AccReasonKey { get; set; }
		public int AccSigned { get; set; }
		public string AccAppliactionDate { get; set; }
	}

	/// <summary>
	/// One van load line: a row pointer, an article key and name, a quantity and an int sign value.
	/// </summary>
	public class VanLoad
	{
		public string VanRowPointer { get; set; }
		public string VanArticleKey { get; set; }
		public string VanadaName { get; set; }
		public int VanQuantity { get; set; }
		public int VanSign { get; set; }
	}

	public class HistogramItemData
	{
		/// <summary>
		/// These property names start lower-case. A serializer that keeps names as written emits
		/// them that way.
		/// </summary>
		public string rowPointer { get; set; }
		public int activeMeter { get; set; }
		public string nextDriverID { get; set; }
		public int nextMeterNumber { get; set; }
		public string nextMeterPointer { get; set; }
	}

	public class HistogramRequestData
	{
		public List<HistogramItemData> histogramList { get; set; }
	}

	/// <summary>
	/// One delivery record. Date and time are separate strings, coordinates are strings, and
	/// CustomerZipCode is an Int32.
	/// </summary>
	public class Delivery
	{
		public string AutoDelRowPointer { get; set; }
		public string TransactionDate { get; set; }
		public string CustomerKey { get; set; }
		public string CustomerCity { get; set; }
		public string CustomerState { get; set; }
		public string CustomerAddress { get; set; }
		public string CustomerAddress2 { get; set; }
		public Int32 CustomerZipCode { get; set; }
		public string TransactionTime { get; set; }
		public string CODType { get; set; }
		/// <summary>
		/// SealNumber is text and SealNumberV1 is an int. The two are separate properties with no
		/// conversion between them here.
		/// </summary>
		public string SealNumber { get; set; }
		public int SealNumberV1 { get; set; }
		public string SeqNumber { get; set; }
		public string CustomerName { get; set; }
		public string BolReference { get; set; }
		public string VersionDriver { get; set; }
		public string Latitude { get; set; }
		public string Longitude { get; set; }
		public string Reason { get; set; }
		public int DeliveryMechanic { get; set; }
		public double GrossGallons { get; set; }
		public string UserAppDriver { get; set; }
	}

	public class ReasonForDelivery
	{
		public string SORowPointer { get; set; }
		public int SODeliveryNumber { get; set; }
		public int SOStatus { get; set; }
		public string Reason { get; set; }
		public decimal SODeliveryDifference { get; set; }
		public string RouteNumber { get; set; }

		/// <summary>
		/// RouteNumber is not set here, so it starts as null, while SORowPointer and Reason start
		/// as "". SODeliveryNumber keeps its default of 0.
		/// </summary>
		public ReasonForDelivery()
		{
			SORowPointer = string.Empty;
			SOStatus = 0;
			Reason = string.Empty;
			SODeliveryDifference = 0;
		}
	}

	public class StopReason
	{
		/// <summary>
		/// Lower-case property names. ltreason is an int code stored beside the value and name
		/// strings.
		/// </summary>
		public string value { get; set; }
		public int ltreason { get; set; }
		public string name { get; set; }
	}

	public class ReasonStopMessages
	{
		public List<StopReason> Messages { get; set; }

		public ReasonStopMessages()
		{
			// Messages starts empty, so a new instance can be iterated or added to without a null
			// check.
			Messages = new List<StopReason>();
		}
	}

	public class EPODInfo1
	{
		public string EPODKey { get; set; }
		public string EPODCustomerAccount { get; set; }
		/// <summary>
		/// EPODSONumber is typed object, so it may hold a number, a string or null. Readers must
		/// check its runtime type before using it.
		/// </summary>
		public object EPODSONumber { get; set; }
		/// <summary>
		/// The DateTime fields are not nullable, so an unset time reads as DateTime.MinValue, not
		/// null. Time zones are kept as separate strings.
		/// </summary>
		public DateTime EPODDateReg { get; set; }
		public int EPODRouteNumber { get; set; }
		public string EPODDriverID { get; set; }
		public DateTime EPODTimeArrive { get; set; }
		public string EPODArrviveTimeZone { get; set; }
		public string EPODDeliverySignature { get; set; }
		public string EPODDeliveryImage { get; set; }
		public DateTime EPODTimeDeparture { get; set; }
		public string EPODDepartureTimeZone { get; set; }
		public string EPODDriverSignature { get; set; }
		public string EPODDriverImage { get; set; }
		public string EPODOrigin { get; set; }
		public string EPODNote { get; set; }
		public string EPODAppDriverID { get; set; }
	}

	public class EPODItems1
	{
		public string EPODDOrderKey { get; set; }
		public string EPODDKey { get; set; }
		public string EPODDPOD { get; set; }
		/// <summary>
		/// EPODDCONumber and EPODDCOPackaging are untyped objects, while the quantity and total
		/// fields are double.
		/// </summary>
		public object EPODDCONumber { get; set; }
		public string EPODDCOStatus { get; set; }
		public string EPODDCODelivery { get; set; }
		public string EPODDItemRowPointer { get; set; }
		public string EPODDItemDescription { get; set; }
		public string EPODDScanLabel { get; set; }
		public double EPODDPUoM { get; set; }
		public string EPODDLotNumber { get; set; }
		public string EPODDLotExpirationDate { get; set; }
		public double EPODDLotQty { get; set; }
		public object EPODDCOPackaging { get; set; }
		public double EPODDSalesOrderQty { get; set; }
		public double EPODDColBottles { get; set; }
		public double EPODDColMerChandise { get; set; }
		public double EPODDColNominalBottles { get; set; }
		public double EPODDColTotalPackage { get; set; }
		public double EPODDSODeliveryTotal { get; set; }
	}
	/// <summary>
	/// One lot line for an EPOD order. Lot quantity and the two average-weight fields are ints, and
	/// the expiration date is a string.
	/// </summary>
	public class EPODJLItems1
	{
		public string EPODJOrderKey { get; set; }
		public string EPODJDKey { get; set; }
		public string EPODJLotExpirationDate { get; set; }
		public string EPODJScanItems { get; set; }
		public int EPODJLotQty { get; set; }
		public string EPODJLotNumber { get; set; }
		public int EPODJLotAvgWeight { get; set; }
		public int EPODJLotAvgWeightRatio { get; set; }
	}

	/// <summary>
	/// Screen switches: each bool turns a check or input on or off. The three ChecklistItem flags
	/// and the three ChecklistItemLeft strings are numbered 1 to 3.
	/// </summary>
	public class DailyCheckInScreen
	{
		public string Message { get; set; }
		public string AuxMessage { get; set; }
		public string Odometer { get; set; }
		public bool Decline { get; set; }
		public bool CheckTruck { get; set; }
		public bool CheckItems { get; set; }
		public bool Notes { get; set; }
		public bool Photo { get; set; }
		public bool Licence { get; set; }
		public bool InsideTruck { get; set; }
		public bool Apearance { get; set; }
		public bool RightDoor { get; set; }
		public bool LeftDoor { get; set; }
		public bool Sign { get; set; }
		public string CheckItemsMessage { get; set; }
		public bool Lights { get; set; }
		public bool Tires { get; set; }
		public bool Brakes { get; set; }
		public bool Windows { get; set; }
		public bool Alarm { get; set; }
		public bool Hoses { get; set; }
		public bool Coulpings { get; set; }
		public bool Noise { get; set; }
		public bool TireRepairMaterial { get; set; }
		public bool RearView { get; set; }
		public bool Mirrors { get; set; }
		public bool Leaks { get; set; }
		public bool ChecklistItem1 { get; set; }
		public bool ChecklistItem2 { get; set; }
		public bool ChecklistItem3 { get; set; }
		public string ChecklistItemLeft1 { get; set; }
		public string ChecklistItemLeft2 { get; set; }
		public string ChecklistItemLeft3 { get; set; }
	}
	public class OpenCollectionNode
	{
		public string ID { get; set; }
		public string Value { get; set; }
		public string UPC { get; set; }
		public string ItemDescription1 { get; set; }
		public int AvailableToScan { get; set; }
		public string CollectorMethod { get; set; }
		public string LaneNumber { get; set; }
		/// <summary>
		/// These two default to "" through initializers, so they are never null on a new node. The
		/// node's other strings start as null.
		/// </summary>
		public string FromTransferOrder { get; set; } = string.Empty;
		public string ToTransferOrder { get; set; } = string.Empty;

	}

	/// <summary>
	/// Request shape that adds company, module and route to the time. ValidationsData below carries
	/// only the time.
	/// </summary>
	public class ValidationsRequestData
	{
		public DateTime Time { get; set; }
		public string CompanyKey { get; set; }
		public string ModuleName { get; set; }
		public string RouteNo { get; set; }
	}
	public class ValidationsData
	{
		public DateTime Time { get; set; }
	}

	public class Customer1
	{
		public string IndexString { get; set; }
		public string Key { get; set; }
		public string Name { get; set; }
		public string Address { get; set; }
		/// <summary>
		/// Typed as AccountCustomerStatus, so a new Customer1 starts as PENDING, the member with
		/// value 0.
		/// </summary>
		public AccountCustomerStatus CustomerStatus { get; set; }
		public string Image { get; set; }
	}

	public class CustomerHistoryItem
	{
		/// <summary>
		/// Each instance gets a freshly generated Guid. RowPointer values of separately built items
		/// therefore differ unless one is assigned over.
		/// </summary>
		public CustomerHistoryItem() { this.RowPointer = Guid.NewGuid(); }
		public Guid RowPointer { get; set; }
		public string CustomerKey { get; set; }
		public string SalesOrder { get; set; }
		public DateTime? Date { get; set; }
	}

	public class CustomerHistoryUploadData
	{
		/// <summary>
		/// AccountsCount is stored separately from the list, so adding items to
		/// CustomerHistoryItems does not change it.
		/// </summary>
		public int AccountsCount { get; set; }
		public List<CustomerHistoryItem> CustomerHistoryItems { get; set; }
	}

	/// <summary>
	/// Customer's status during the fueling/finishing flow
	/// </summary>
	public enum AccountCustomerStatus
	{
		/// <summary>
		/// No one has fueled for this account customer yet
		/// </summary>
		PENDING,
		/// <summary>
		/// This customer is finished, the plus icon will indicate to add a new fuels
		/// </summary>
		STOP,
		/// <summary>
		/// Customer reached all its location limits
		/// </summary>
		COMPLETED
	}
	/// <summary>
	/// All totals, the progress figure and the category counts are strings. Summing or comparing
	/// them needs parsing first, because as text "9" sorts after "10".
	/// </summary>
	public class RouteMetrics
	{
		public string TotalOrders { get; set; }
		public string TotalReady { get; set; }
		public string TotalPending { get; set; }
		public string TotalPick { get; set; }
		public string TotalInTransit { get; set; }
		public string TotalDelivered { get; set; }
		public string TotalException { get; set; }
		public string TotalTendered { get; set; }
		public string TotalStop { get; set; }
		public string CompletionProgress { get; set; }
		public string PaymentRequired { get; set; }
		public string ExternalCash { get; set; }
		public string ExternalCheck { get; set; }
		public string ExternalCreditCard { get; set; }
		public string OnDemand { get; set; }
		public string TotalPallets { get; set; }
		public string Coffee { get; set; }
		public string Tea { get; set; }
		public string Juice { get; set; }
		public string Soda { get; set; }
		public string Water { get; set; }
	}
	/// <summary>
	/// This type and the next two each hold an int status and total, one pair per kind: FAS
	/// invoices, logistics invoices and transfer orders.
	/// </summary>
	public class FasInvoiceMetrics
	{
		public int Status { get; set; }
		public int Total { get; set; }
	}
	public class LogisticsInvoiceMetrics
	{
		public int Status { get; set; }
		public int Total { get; set; }
	}
	public class TransferOrderMetrics
	{
		public int Status { get; set; }
		public int Total { get; set; }
	}
	public class Vehicle
	{
		public string VehicleKey { get; set; }
		public string VehicleID { get; set; }
		public string VehicleDescription { get; set; }
	}
	public class Trailer
	{
		public string TrailerKey { get; set; }
		public string TrailerID { get; set; }

	}
	/// <summary>
	/// Same shape as VehicleListResponse: a list paired with WorkingTimeHours, which
	/// CapturedDataResponse also carries on its own.
	/// </summary>
	public class TrailerListResponse
	{
		public List<Trailer> Trailers { get; set; }
		public int WorkingTimeHours { get; set; }
	}
	public class Secondary
	{
		public string CompanyName { get; set; }
		public string CompanyLogo { get; set; }
		public string CompanyPhone { get; set; }
	}
	/// <summary>
	/// AccQuantity is declared as Int32, which is the same type as int in the other Acc classes.
	/// </summary>
	public class AcceptingOrderData
	{
		public string AccRowPointer { get; set; }
		public Int32 AccQuantity { get; set; }
		public string AccReasonKey { get; set; }
	}
	/// <summary>
	/// Same members as OpenCollectionNode but without the transfer-order pair.
	/// </summary>
	public class AccOrderNode
	{
		public string ID { get; set; }
		public string Value { get; set; }
		public string UPC { get; set; }
		public string ItemDescription1 { get; set; }
		public int AvailableToScan { get; set; }
		public string CollectorMethod { get; set; }
		public string LaneNumber { get; set; }
	}
	/// <summary>
	/// Two upper values held as whole numbers.
	/// </summary>
	public class FuelGaugeTemperature
	{
		public int MaximumGauge { get; set; }
		public int MaximumTemperatureF { get; set; }
	}

	//GUI PERMISSIONS

	public enum ButtonPermission
	{
		/// <summary>
		/// Members are numbered 0 to 30 in order. EndRoute (11) and End_Route (30) are separate
		/// members, so a check for one does not match the other.
		/// </summary>
		AccVanLoad,
		FASInvoice,
		Driverinvoice,
		Hybridlog,
		Set_800_LStatus,
		SetValidationLs,
		StartDelivery,
		ObtainCustomers,
		CodOrders,
		UpdateOrder,
		CheckLs,
		EndRoute,
		LogisticsInvoice,
		OpenCollectionOrder,
		ConsultJL,
		PickupOrder,
		TFPallet,
		TransferOrder,
		FuelOrders,
		AccOrders,
		SpecialOrders,
		JLOrders,
		Pallets,
		PalletsPO,
		DeliveryOrder,
		GetJobDetail,
		FetchNextCustomer,
		ScanOrder,
		SelectStop,
		AssignJl,
		End_Route
	}

	/// <summary>
	/// Processed starts false on a new item and stays that way until the caller sets it.
	/// </summary>
	public class AssignJLItem
	{
		public string ItemDetailRowPointer { get; set; }
		public bool Processed { get; set; }
	}

	/// <summary>
	/// Three strings that describe a stop exception: the related transaction, the application name
	/// and a type reference.
	/// </summary>
	public class ExceptionInfoStop
	{
		public string RelatedTransaction { get; set; }
		public string ApplicationName { get; set; }
		public string TypeReference { get; set; }
	}
}
