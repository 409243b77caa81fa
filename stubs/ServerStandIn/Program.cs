// Stand-in for the product's server, which is not rebuilt: a small console program that listens on
// 127.0.0.1 (port from its argument, 9900 by default) and answers the client's three requests
// (check code, activation, phone change), one line of UTF-8 text "TYPE|field|field" each way.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStandIn
{
    class Program
    {
        /// <summary>
        /// machine code -> registered phone number
        /// </summary>
        private static readonly Dictionary<string, string> objRegistered = new Dictionary<string, string>();
        private static readonly Random objRandom = new Random();

        static void Main(string[] args)
        {
            int iPort = args.Length > 0 ? int.Parse(args[0]) : 9900;
            TcpListener objListener = new TcpListener(IPAddress.Loopback, iPort);
            objListener.Start();
            Console.WriteLine("listening on 127.0.0.1:{0}", iPort);
            while (true)
            {
                TcpClient objClient = objListener.AcceptTcpClient();
                new Thread(() => Serve(objClient)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient objClient)
        {
            try
            {
                using (objClient)
                {
                    StreamReader objReader = new StreamReader(objClient.GetStream(), new UTF8Encoding(false));
                    StreamWriter objWriter = new StreamWriter(objClient.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                    string strLine;
                    while ((strLine = objReader.ReadLine()) != null)
                    {
                        objWriter.Write(Answer(strLine.Split('|')) + "\n");
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        private static string Answer(string[] strParts)
        {
            lock (objRegistered)
            {
                switch (strParts[0])
                {
                    case "CODE":            // CODE|phone|machine
                        if (objRegistered.ContainsValue(strParts[1]))
                        {
                            return "CODE|手机号已注册";
                        }
                        string strCode = objRandom.Next(100000, 1000000).ToString();
                        Console.WriteLine("SMS to {0}: check code {1}", strParts[1], strCode);
                        return "CODE|" + strCode;
                    case "ACTIVE":          // ACTIVE|phone|machine
                        objRegistered[strParts[2]] = strParts[1];
                        return "ACTIVE|" + strParts[1];
                    case "MODIFYPHONE":     // MODIFYPHONE|machine|phone
                        objRegistered[strParts[1]] = strParts[2];
                        return "MODIFYPHONE|" + strParts[2];
                    default:
                        return "ERROR|" + strParts[0];
                }
            }
        }
    }
}
