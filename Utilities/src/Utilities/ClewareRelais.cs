/*
 * Pulses relays on USB switch devices: the constructor keeps the product list from its argument,
 * and Switch walks each product's relay numbers, calling SwitchDevice for each with a two-second
 * pulse.
 */
using System;
using System.Collections.Generic;
using Demo;

namespace Utilities
{
  public class ClewareRelais
  {
     private List<ClewareProduct> _products;

        public ClewareRelais(Cleware c)
      {
          _products = c.Products;
      }

       public bool Switch()
        {
          foreach (var p in _products)
          {
              foreach (var r in p.RelaisToSwitch)
              {
                  // Each call blocks for the whole pulse, so total time grows by two seconds per
                  // listed relay.
                  SwitchDevice(p.Id, r, 2);
              }
          }

            return true;
        }


        bool SwitchDevice(int devNumber, int relais, int seconds)
        {
            IntPtr hDev = cwUSB.FCWInitObject();

            // Configured relay numbers are shifted by 15 before use, so relay 1 is sent to
            // FCWSetSwitch as 16.
            relais = relais + 15;

            int Result    = cwUSB.FCWOpenCleware(hDev);
            int USBType  = cwUSB.FCWGetUSBType(hDev, devNumber);

            // Only a device reporting type 8 is switched on, held, then switched off; other types
            // are opened and released without switching.
            if (USBType == 8) // Switch
            {
                cwUSB.FCWSetSwitch(hDev, devNumber, relais, 1);
                System.Threading.Thread.Sleep(seconds * 1000);
                cwUSB.FCWSetSwitch(hDev, devNumber, relais, 0);
            }

            // The device is closed only when opening returned a positive result, but the object is
            // uninitialised in every case.
            if (Result > 0)
                cwUSB.FCWCloseCleware(hDev);

            cwUSB.FCWUnInitObject(hDev);

            return true;
        }
    }
}
