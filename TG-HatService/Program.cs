using System;
using System.ServiceProcess;

namespace TG_Hat
{
    class Program
    {
        static ServiceBase service;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string [] args)
        {
			GSThat lanrorexHat = new GSThat(String.Empty);
			lanrorexHat.initLogging(); //needed for both, Service and Window execution

			service = new Service(lanrorexHat); 
            // Run blocks until the service stops, so "END" is written only after shutdown.
            ServiceBase.Run(service);

            lanrorexHat.frmeMessage("END");

            //don't do anything (Console.WriteLine()) with System.Console here
		}
	}
}
