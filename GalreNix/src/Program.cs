using System;

namespace GalreNix
{
    /// <summary>
    /// One signed-in user of this device, kept in the program database (selector 3, shared by all
    /// users): the program id confirmed by the login service is the Id, and the row carries that
    /// user's device settings (printer, network delay and retries, invoice redraw delay, update
    /// on startup and update frequency). At start the row with iscurrentuser = 1 names the user
    /// whose databases are opened. DBProgramUse reads and writes these rows.
    /// </summary>
    public class Program : GenericItem
    {
        public Program() : base()
        {
            m_sTableName =              "Program";
            m_sAPITableName =           "Program";
            m_sHumanReadableName =      "Radius360 Program";
            m_sHumanReadablePluralName ="Radius360 Programs";

            loginusername =             "";
            iscurrentuser =             0;
            printeraddress =            "";
            networkdelay =              0;
            networkretrycount =         0;
            invoiceredrawdelay =        0;
            updateonstartup =           0;
            UpdateFrequency =           "";
            Updated =                   "";

            AddField("loginusername", "string");
            AddField("iscurrentuser", "int");
            AddField("printeraddress", "string");
            AddField("networkdelay", "int");
            AddField("networkretrycount", "int");
            AddField("invoiceredrawdelay", "int");
            AddField("updateonstartup", "int");
            AddField("UpdateFrequency", "string");
            AddField("Updated", "string");
        }

        public string loginusername { set; get; }
        public int iscurrentuser { set; get; }
        public string printeraddress { set; get; }
        public int networkdelay { set; get; }
        public int networkretrycount { set; get; }
        public int invoiceredrawdelay { set; get; }
        public int updateonstartup { set; get; }
        /// <summary>
        /// "2 Minutes" ... "10 Minutes", "2 Hours" or "Use Update Button".
        /// </summary>
        public string UpdateFrequency { set; get; }
        public string Updated { set; get; }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("iscurrentuser") == 0) this.iscurrentuser = nValue;
            if (sName.CompareTo("networkdelay") == 0) this.networkdelay = nValue;
            if (sName.CompareTo("networkretrycount") == 0) this.networkretrycount = nValue;
            if (sName.CompareTo("invoiceredrawdelay") == 0) this.invoiceredrawdelay = nValue;
            if (sName.CompareTo("updateonstartup") == 0) this.updateonstartup = nValue;
            base.SetInt32Value(sName, nValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("loginusername") == 0) this.loginusername = sValue;
            if (sName.CompareTo("printeraddress") == 0) this.printeraddress = sValue;
            if (sName.CompareTo("UpdateFrequency") == 0) this.UpdateFrequency = sValue;
            if (sName.CompareTo("Updated") == 0) this.Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("loginusername") == 0) return loginusername;
            if (sName.CompareTo("printeraddress") == 0) return printeraddress;
            if (sName.CompareTo("UpdateFrequency") == 0) return UpdateFrequency;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("iscurrentuser") == 0) return iscurrentuser;
            if (sName.CompareTo("networkdelay") == 0) return networkdelay;
            if (sName.CompareTo("networkretrycount") == 0) return networkretrycount;
            if (sName.CompareTo("invoiceredrawdelay") == 0) return invoiceredrawdelay;
            if (sName.CompareTo("updateonstartup") == 0) return updateonstartup;
            return base.GetInt32Value(sName);
        }
    }
}
