/*
 * Shows a header text and a scrollable list of SexSentitiveDataObject items. Both are dependency
 * properties registered with Extention.ValueChanged as the change callback, and their CLR setters
 * also copy each value into a child element; bindings and direct SetValue calls skip those
 * setters. Mouse-wheel events scroll the panel by hand.
 */
namespace WelreTro.Components
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using WelreTro.Comm;
    using WelreTro.Entity;

    public partial class UrlWord : UserControl
    {
        public static readonly DependencyProperty DataHeaderProperty = DependencyProperty.Register("DataHeader", typeof(string), typeof(UrlWord), new PropertyMetadata(Extention.ValueChanged));
        public static readonly DependencyProperty ForbiddenDataProperty = DependencyProperty.Register("ForbiddenData", typeof(ObservableCollection<SexSentitiveDataObject>), typeof(UrlWord), new PropertyMetadata(Extention.ValueChanged));

        public UrlWord()
        {
            this.InitializeComponent();
        }

        private void item_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel-up gives a positive Delta such as 120, so an offset of 300 becomes 180 and the
            // view moves toward the top.
            this.startItemScrollPanel.ScrollToVerticalOffset(this.startItemScrollPanel.VerticalOffset - e.Delta);
        }

        public string DataHeader
        {
            get
            {
                return (string)base.GetValue(DataHeaderProperty);
            }
            set
            {
                base.SetValue(DataHeaderProperty, value);
                this.headerTxt.Text = value;
            }
        }

        public ObservableCollection<SexSentitiveDataObject> ForbiddenData
        {
            get
            {
                return (ObservableCollection<SexSentitiveDataObject>)base.GetValue(ForbiddenDataProperty);
            }
            set
            {
                base.SetValue(ForbiddenDataProperty, value);
                // The list uses this same collection instance, so later adds and removes show
                // without setting the property again.
                this.listBoxData.ItemsSource = value;
            }
        }
    }
}
