/*
 * Starts, stops or restarts a Windows service by name through ServiceController, waiting up to a
 * caller-given number of milliseconds for the target state. Each method opens its own controller
 * and disposes it in a finally block. Each method also swallows every exception, so a missing
 * service, a refused command or an expired wait gives the caller no signal.
 */
using System;
using System.ServiceProcess;

namespace IPScanner
{
    class ServiceManager
    {
        public static void StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Start raises an exception if the service is already running, and the empty catch
                // below hides that as well.
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch { }
            finally { service.Dispose(); }
        }

        public static void StopService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch { }
            finally { service.Dispose(); }
        }

        public static void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);

            try
            {
                // count the rest of the timeout
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // A service that is already stopped is only started.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // The stop wait and the start wait share one budget: with 30000 ms given and 12000
                // ms spent stopping, the start waits at most 18000 ms.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch { }
            finally { service.Dispose(); }
        }
    }
}
