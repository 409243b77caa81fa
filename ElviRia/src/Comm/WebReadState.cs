/*
 * Groups a web request, a read stream, a memory stream and a byte buffer into one object.
 */
using System.IO;
using System.Net;

namespace ElviRia.Comm
{
    class WebReadState
    {
        public WebRequest webRequest;
        public MemoryStream memoryStream;
        public Stream readStream;
        public byte[] buffer;
    }
}
