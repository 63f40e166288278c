using System;
using System.Net;

namespace AppDemonstrator.Core.Misc
{
    /// <summary>
    /// A WebClient whose requests time out after Timeout milliseconds.
    /// </summary>
    public class MyWebClient : WebClient
    {
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            return request;
        }
    }
}
