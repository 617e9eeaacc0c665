// Stand-in for the NordeTix web service (NordeTixService.asmx, namespace http://tempuri.org/) that
// MesService.LordeTro.NordeTixService calls: a SOAP 1.1 endpoint on HttpListener with HelloWorld and
// CallPrc_Oracle, which runs the named procedure on the MariaDB stand-in through the Oracle client
// stand-in and answers its OUT values in order (password checked as LogClass checks it).
using System;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.Net;
using System.Text;
using System.Xml;

namespace NordeTix
{
    /// <summary>
    /// Main answers one request at a time: a POST goes to Answer, which reads the SOAP body's first
    /// element and dispatches on its name; any exception becomes a SOAP Fault with status 500, and
    /// other HTTP methods get a plain-text reply. Envelope wraps every reply. When the password
    /// does not match, CallPrc_Oracle returns null and the response element is written empty, with
    /// no result list.
    /// </summary>
    static class NordeTixService
    {
        const string Tempuri = "http://tempuri.org/";
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(ConfigurationManager.AppSettings["Prefix"]);
            listener.Start();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status = 200;
                string body;
                try
                {
                    body = ctx.Request.HttpMethod == "POST" ? Answer(ctx.Request) : "NordeTixService";
                }
                catch (Exception ex)
                {
                    status = 500;
                    body = Envelope("soap:Fault", w => { w.WriteElementString("faultcode", "soap:Server"); w.WriteElementString("faultstring", ex.Message); w.WriteElementString("detail", ""); }, "");
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static string Answer(HttpListenerRequest request)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", Soap);
            ns.AddNamespace("t", Tempuri);
            XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            if (call.LocalName == "HelloWorld")
            {
                return Envelope("HelloWorldResponse", w => w.WriteElementString("HelloWorldResult", Tempuri, "Hello World"), Tempuri);
            }
            if (call.LocalName != "CallPrc_Oracle")
            {
                throw new Exception("未知方法:" + call.LocalName);
            }
            string[] result = CallPrc_Oracle(call.SelectSingleNode("t:passw", ns)?.InnerText, call.SelectSingleNode("t:_ProcName", ns)?.InnerText,
                Strings(call, "_InputParams", ns), Strings(call, "_InputParamsValue", ns), Strings(call, "_OutputResults", ns));
            return Envelope("CallPrc_OracleResponse", w =>
            {
                if (result == null) return;
                w.WriteStartElement("CallPrc_OracleResult", Tempuri);
                foreach (string s in result) w.WriteElementString("string", Tempuri, s);
                w.WriteEndElement();
            }, Tempuri);
        }

        static string[] Strings(XmlElement call, string name, XmlNamespaceManager ns)
        {
            XmlNodeList list = call.SelectNodes("t:" + name + "/t:string", ns);
            string[] values = new string[list.Count];
            for (int i = 0; i < list.Count; i++) values[i] = list[i].InnerText;
            return values;
        }

        static string[] CallPrc_Oracle(string passw, string _ProcName, string[] _InputParams, string[] _InputParamsValue, string[] _OutputResults)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return null;
            }
            using (OracleConnection conn = new OracleConnection(ConfigurationManager.AppSettings["MES_ConnStr"]))
            {
                conn.Open();
                using (OracleCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = _ProcName;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < _InputParams.Length; i++)
                    {
                        cmd.Parameters.AddWithValue(_InputParams[i], _InputParamsValue[i]);
                    }
                    OracleParameter[] outs = new OracleParameter[_OutputResults.Length];
                    for (int i = 0; i < outs.Length; i++)
                    {
                        outs[i] = cmd.Parameters.Add(new OracleParameter(_OutputResults[i], OracleType.VarChar, 4000));
                        outs[i].Direction = ParameterDirection.Output;
                    }
                    cmd.ExecuteNonQuery();
                    string[] values = new string[outs.Length];
                    for (int i = 0; i < outs.Length; i++) values[i] = outs[i].Value + "";
                    return values;
                }
            }
        }

        static string Envelope(string element, Action<XmlWriter> content, string elementNs)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", Soap);
                w.WriteStartElement("soap", "Body", Soap);
                if (element.StartsWith("soap:")) w.WriteStartElement("soap", element.Substring(5), Soap);
                else w.WriteStartElement(element, elementNs);
                content(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}
