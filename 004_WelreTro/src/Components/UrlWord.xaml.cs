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

    public class UrlWord : UserControl, IComponentConnector, IStyleConnector
    {
        public static readonly DependencyProperty DataHeaderProperty = DependencyProperty.Register("DataHeader", typeof(string), typeof(UrlWord), new PropertyMetadata(Extention.ValueChanged));
        public static readonly DependencyProperty ForbiddenDataProperty = DependencyProperty.Register("ForbiddenData", typeof(ObservableCollection<SexSentitiveDataObject>), typeof(UrlWord), new PropertyMetadata(Extention.ValueChanged));
        internal TextBlock headerTxt;
        internal ScrollViewer startItemScrollPanel;
        internal ListBox listBoxData;
        private bool _contentLoaded;

        public UrlWord()
        {
            this.InitializeComponent();
        }

        private void item_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            this.startItemScrollPanel.ScrollToVerticalOffset(this.startItemScrollPanel.VerticalOffset - ((double)e.Delta));
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/WelreTro;component/components/urlword.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.headerTxt = (TextBlock)target;
                    break;

                case 2:
                    this.startItemScrollPanel = (ScrollViewer)target;
                    break;

                case 3:
                    this.listBoxData = (ListBox)target;
                    break;

                default:
                    this._contentLoaded = true;
                    break;
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IStyleConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 4)
            {
                ((Grid)target).MouseWheel += new MouseWheelEventHandler(this.item_MouseWheel);
            }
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
                this.listBoxData.ItemsSource = value;
            }
        }
    }
}
