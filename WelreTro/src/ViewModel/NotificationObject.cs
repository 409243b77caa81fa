/*
 * Base class giving entities property-change notification, plus shallow cloning and copying of
 * property values by reflection.
 */
namespace WelreTro.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;

    public abstract class NotificationObject : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected NotificationObject()
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow: reference members are shared, and the PropertyChanged
        /// delegate is copied too, so the clone notifies the same subscribers.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public void CopyFrom(NotificationObject other)
        {
            // The properties come from this object's runtime type, so `other` must be that type or
            // derived from it. Only properties that can be both read and written are copied.
            foreach (PropertyInfo info in base.GetType().GetProperties())
            {
                if (info.CanWrite && info.CanRead)
                {
                    // Writing through the property setters means derived setters run and raise a
                    // change notification for each copied property; Self has no setter, so it is
                    // skipped.
                    info.SetValue(this, info.GetValue(other, null), null);
                }
            }
        }

        /// <summary>
        /// Derived setters call this; an exception thrown by a subscriber is caught and dropped, so
        /// the setter still returns normally.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            try
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception)
            {
            }
        }

        [DebuggerStepThrough, Conditional("DEBUG")]
        private void VerifyPropertyName(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                throw new Exception(string.Format("未能在类型 '{0}' 中找到属性 '{1}' 的定义。", base.GetType().Name, propertyName));
            }
        }

        /// <summary>
        /// Read-only reference to the object itself.
        /// </summary>
        public NotificationObject Self
        {
            get
            {
                return this;
            }
        }
    }
}
