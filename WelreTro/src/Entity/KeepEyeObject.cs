/*
 * Plain holder pairing a type string with a total minute count, with no change notification; the
 * count starts at 0 and the type at null.
 */
namespace WelreTro.Entity
{
    public class KeepEyeObject
    {
        private string keepEyeType;
        private int totalMinute;

        public string KeepEyeType
        {
            get
            {
                return this.keepEyeType;
            }
            set
            {
                this.keepEyeType = value;
            }
        }

        public int TotalMinute
        {
            get
            {
                return this.totalMinute;
            }
            set
            {
                this.totalMinute = value;
            }
        }
    }
}
