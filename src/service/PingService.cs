using System;
using System.Collections;
using System.Net.NetworkInformation;

namespace StreamGuard1.service 
{
    public class PingService
    {
        private const int PING_TIMEOUT = 1000;

        // pings every host; the result holds true for each host that answered, in the same order
        public ArrayList doSanityCheck(ArrayList hostList)
        {
            ArrayList result = new ArrayList();
            for (int i = 0; i < hostList.Count; i++)
            {
                String host = (String)hostList[i];
                bool answered = false;
                try
                {
                    answered = new Ping().Send(host, PING_TIMEOUT).Status == IPStatus.Success;
                }
                catch (Exception exception)
                {
                    // an unknown host throws PingException, or SocketException under Mono
                    LogService.logDebug("Ping to " + host + " failed: " + exception.Message);
                }
                result.Add(answered);
            }
            return result;
        }

        // the percentage of hosts that answered, to two decimals
        public double getScore(ArrayList result)
        {
            int answered = 0;
            for (int i = 0; i < result.Count; i++)
            {
                if ((bool)result[i])
                {
                    answered++;
                }
            }
            return Math.Round(answered * 100.0 / result.Count, 2);
        }
    }
}
