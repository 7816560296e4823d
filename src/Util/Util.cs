/*
 * Image helpers: a placeholder image address, a fixed relative folder string, a reachability check
 * by HEAD request, and a routine that binds a local TCP socket and releases it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;

namespace ApplicationGestionSA.Util;

public class Util
{
    public static string GetPath()
    {
        return "\\img\\";
    }

    public static string PathNoImage()
    {
        return Constantes.NOIMAGE;
    }

    public static void SaveFile(string file)
    {
        try
        {
            // The socket is bound to the loopback address on this port and closed by its using
            // declaration at the end of the try block. Any error, such as the port already being
            // taken, is ignored by the empty catch.
            const int port = 8000;

            using Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            var ipAddress = new IPAddress(address: new byte[] { 127, 0, 0, 1 });
            var localEndPoint = new IPEndPoint(ipAddress, port);
            sock.Bind(localEndPoint);



        }
        catch (Exception exp) { }

    }

    /// <summary>
    /// Returns true only for a final status from 100 to 399, for example 200. A 404 arrives as a
    /// WebException with ProtocolError and gives false, while timeouts, malformed or null addresses
    /// and other errors reach the final false.
    /// </summary>
    public static bool UrlIsValid(string url)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 5000; //set the timeout to 5 seconds to keep the user from waiting too long for the page to load
            request.Method = "HEAD"; //Get only the header information -- no need to download any content

            using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            int statusCode = (int)response.StatusCode;
            if (statusCode >= 100 && statusCode < 400) //Good requests
            {
                return true;
            }
            else if (statusCode >= 500 && statusCode <= 510) //Server Errors
            {
                return false;
            }
        }
        catch (WebException ex)
        {
            ex.Response?.Dispose();
            if (ex.Status == WebExceptionStatus.ProtocolError) //400 errors
            {
                return false;
            }
        }
        catch (Exception ex)
        {
        }
        return false;
    }
}
