using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ElviRia.Comm
{
    /// <summary>
    /// GIF动画控件：Source为图片文件路径，逐帧播放；无法解码时引发GifImageFailed路由事件
    /// </summary>
    public class RallanoGifImage : Image
    {
        public static readonly RoutedEvent GifImageFailedEvent = EventManager.RegisterRoutedEvent("GifImageFailed",
            RoutingStrategy.Bubble, typeof(EventHandler<GifImageExceptionRoutedEventArgs>), typeof(RallanoGifImage));

        /// <summary>
        /// 图片解码失败
        /// </summary>
        public event EventHandler<GifImageExceptionRoutedEventArgs> GifImageFailed
        {
            add { AddHandler(GifImageFailedEvent, value); }
            remove { RemoveHandler(GifImageFailedEvent, value); }
        }

        private string strSource = string.Empty;
        private ReadOnlyCollection<BitmapFrame> objFrames;
        private int iFrameIndex = 0;
        private DispatcherTimer objTimer;

        /// <summary>
        /// 图片文件路径
        /// </summary>
        public new string Source
        {
            get { return strSource; }
            set
            {
                strSource = value;
                LoadGifFrames();
            }
        }

        /// <summary>
        /// 解码全部帧并开始播放
        /// </summary>
        private void LoadGifFrames()
        {
            if (objTimer != null)
            {
                objTimer.Stop();
            }
            try
            {
                GifBitmapDecoder objDecoder = new GifBitmapDecoder(new Uri(strSource, UriKind.RelativeOrAbsolute), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                objFrames = objDecoder.Frames;
                iFrameIndex = 0;
                base.Source = objFrames[0];
                // A single frame is shown still; more frames step every 100 ms.
                if (objFrames.Count > 1)
                {
                    objTimer = new DispatcherTimer();
                    objTimer.Interval = TimeSpan.FromMilliseconds(100);
                    objTimer.Tick += new EventHandler(objTimer_Tick);
                    objTimer.Start();
                }
            }
            catch (Exception ex)
            {
                GifImageExceptionRoutedEventArgs objArgs = new GifImageExceptionRoutedEventArgs(GifImageFailedEvent, this);
                objArgs.ErrorException = ex;
                RaiseEvent(objArgs);
            }
        }

        void objTimer_Tick(object sender, EventArgs e)
        {
            iFrameIndex = (iFrameIndex + 1) % objFrames.Count;
            base.Source = objFrames[iFrameIndex];
        }
    }
}
