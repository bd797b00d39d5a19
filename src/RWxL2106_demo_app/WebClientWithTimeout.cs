/*
 * Makes WebClient requests use a settable timeout that defaults to 5000 milliseconds.
 */
using System;
using System.Net;


namespace RWxL2106_demo_app
{
    public class WebClientWithTimeout : WebClient
    {
        private int timeout = 5000;

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }


        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            // Applied as each request is created, so changing Timeout affects only later requests.
            request.Timeout = Timeout;
            return request;
        }
    }
}
