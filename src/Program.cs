/*
 * Hooks console output to the log, starts the HTTP server at the HttpServerUrl app setting, then
 * blocks the main thread forever.
 */
using BRARETEC;
using System;
using System.Configuration;
using System.Threading;

namespace Fanuc_HttpServer
{
    class Program
    {
        /// <summary>
        /// 启动设备采集服务，日志同时显示在控制台
        /// </summary>
        static void Main(string[] args)
        {
            Log.Instance.EveShowLog += Console.WriteLine;
            new RequestServer.HttpServer.HttpServer(ConfigurationManager.AppSettings["HttpServerUrl"]).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
