/*
 * Bindable row model that holds a rotation week and day plus a set of check flags, one for the
 * item and one for each weekday. The flag properties go through Telerik's UpdateValue, so bound
 * controls are notified when they change. RotationalWeek, RotationDay, Day and Week are plain
 * auto-properties and raise no notification when they change.
 */
using System.Linq;

using Telerik.XamarinForms.Common; // must have this since message models derive from this parent class

namespace GalreNix
{
    public class WeekDataModel : NotifyPropertyChangedBase
    {
        public string RotationalWeek { get; set; }
        public string RotationDay { get; set; }
        public Days Day { get; set; }
        public Weeks Week { get; set; }


        /// <summary>
        /// The name string passed to UpdateValue must match the property name exactly, or bindings
        /// listening for this property won't see the update; every flag setter below follows the
        /// same pattern.
        /// </summary>
        private bool isItemChecked;
        public bool IsItemChecked
        {
            get
            {
                return isItemChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isItemChecked, value, "IsItemChecked");
            }
        }
        /// <summary>
        /// The seven weekday flags are independent; nothing here keeps them consistent with Day or
        /// with one another.
        /// </summary>
        private bool isMonChecked;
        public bool IsMonChecked
        {
            get
            {
                return this.isMonChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isMonChecked, value, "IsMonChecked");
            }
        }
        private bool isTueChecked;
        public bool IsTueChecked
        {
            get
            {
                return this.isTueChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isTueChecked, value, "IsTueChecked");
            }
        }
        private bool isWedChecked;
        public bool IsWedChecked
        {
            get
            {
                return this.isWedChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isWedChecked, value, "IsWedChecked");
            }
        }
        private bool isThuChecked;
        public bool IsThuChecked
        {
            get
            {
                return this.isThuChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isThuChecked, value, "IsThuChecked");
            }
        }
        private bool isFriChecked;
        public bool IsFriChecked
        {
            get
            {
                return this.isFriChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isFriChecked, value, "IsFriChecked");
            }
        }
        private bool isSatChecked;
        public bool IsSatChecked
        {
            get
            {
                return this.isSatChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isSatChecked, value, "IsSatChecked");
            }
        }
        private bool isSunChecked;
        public bool IsSunChecked
        {
            get
            {
                return this.isSunChecked;
            }
            set
            {
                UpdateValue<bool>(ref this.isSunChecked, value, "IsSunChecked");
            }
        }
    }
}
