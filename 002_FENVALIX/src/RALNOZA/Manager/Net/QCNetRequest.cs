/*
 * Describes one HTTP request: a key-value payload, the method (POST unless changed), environment,
 * server name and API path. The server is looked up from QCServerManager on every access, using
 * the resolved environment and serverName, and apiUrl joins that server's url and the api path
 * with a slash. GetRequestData flattens the payload into key=value pairs joined by ampersands,
 * with no URL encoding.
 */
using System.Collections.Generic;
using BestHTTP;
using RALNOZA.Core.Main;
using RALNOZA.Manager.Server;
namespace RALNOZA.Manager.Net
{
    public class QCNetRequest
    {
        public Dictionary<string, object> data = new Dictionary<string, object>();
        public HTTPMethods httpMethods = HTTPMethods.Post;
        private QCDefaults.ENVIRONMENT_TYPE _environment = QCDefaults.ENVIRONMENT_TYPE.NULL;
        public QCDefaults.ENVIRONMENT_TYPE environment
        {
            get
            {
                // NULL means unset, so the request follows QCConfig.currentEnvironment as it is
                // when read, not when the request was built.
                if (_environment == QCDefaults.ENVIRONMENT_TYPE.NULL)
                    return QCConfig.currentEnvironment;
                return _environment;
            }
            set
            {
                _environment = value;
            }
        }
        public string serverName = QCDefaults.DEFAULT;
        public QCServer server
        {
            get
            {
                return QCServerManager.GetServer(environment, serverName);
            }
        }
        private string _api = string.Empty;
        public string api
        {
            get
            {
                return _api;
            }
            set
            {
                _api = value;
            }
        }
        public string type = string.Empty;
        public string apiUrl
        {
            get
            {
                return server.url + "/" + _api;
            }
        }
        public void AddData(string key, object value)
        {
            // Indexer assignment overwrites an existing key, where Dictionary.Add would throw.
            data[key] = value;
        }
        public object GetData(string key)
        {
            if (data.ContainsKey(key))
                return data[key];
            return null;
        }
        public string GetRequestData()
        {
            string td = string.Empty;
            foreach (string key in data.Keys)
            {
                if (data[key] != null)
                {
                    td += key + "=" + data[key].ToString();
                }
                else
                {
                    // Null values are written as the literal text null.
                    td += key + "=null";
                }
                td += "&";
            }
            if (data.Keys.Count > 0)
            {
                // Drops the trailing ampersand; data {a=1, b=null} gives "a=1&b=null", and empty
                // data returns an empty string.
                return td.Substring(0, td.Length - 1);
            }
            return td;
        }
    }
}
