using System;

namespace WelreTro.Interactivity
{
    // A command whose sole purpose is to relay its functionality to other objects by invoking delegates. 
    public class RelayCommand : GenericCommand<object>
    {
        /// <summary>
        /// Passes the callback straight to the GenericCommand&lt;object&gt; base and adds no
        /// behaviour.
        /// </summary>
        public RelayCommand(Action<object> callback) : base(callback)
        {
            
        }
    }
}
