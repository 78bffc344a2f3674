using System;
using System.Net;
using System.Net.Sockets;

namespace Utilities {
    
    
    // ****************************************************************
    public class WOL { 

        // ---------------------------------------------------------
        // internal private member(s)
        // ---------------------------------------------------------
        

        private string _mac;
        
        // ---------------------------------------------------------
        // c'tor
        // ---------------------------------------------------------

        public WOL(string mac) {
            _mac = mac;
        } // WOL()

        /// <summary>
        /// Sends a Wake-On-LAN magic packet to the broadcast address.
        /// </summary>
        /// <returns>true, after the packet was sent.</returns>
        public bool SendMagicPaket() {
            // Throws if the string has fewer than six colon-separated parts or a part is not hex;
            // SendMagicPaket then never sends.
            byte[] newMacAddress = ConvertStringToByte(_mac);
            using (UdpClient client = new UdpClient()) {
                // Port 9 (discard) is the destination; the packet goes to the limited broadcast
                // address, so it only reaches the local segment.
                client.Connect(IPAddress.Broadcast, 9);
                byte[] bytes = new byte[102];

                // Make 16 flood messages (6x0xff + MAC)
                byte[] FF = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                FF.CopyTo(bytes, 0);

                // Bytes 6..101 hold the MAC sixteen times, each copy at offset i*6, so the last copy
                // ends exactly at 102.
                for(int i = 1; i <= 16; i++) {
                    newMacAddress.CopyTo(bytes, i * 6);
                } // for

                client.Send(bytes, bytes.Length);
            }

            return true;
        } // SendMagicPaket()

        private byte[] ConvertStringToByte(string smac) {
            // ------------------------------------------------------
            // convert hexadecimal string representing a MAC address
            // into an array of bytes.
            // ------------------------------------------------------
            //
            string[] splitter;
            byte[] returnbytes = new byte[6];

            // Split string into words using COLON as delimiter
            splitter = smac.Split(':');

            // Parts beyond the sixth are ignored, so "aa:bb:cc:dd:ee:ff:00" still yields six
            // bytes.
            for(int i = 0; i < returnbytes.Length; i++) returnbytes[i] = byte.Parse(splitter[i], System.Globalization.NumberStyles.HexNumber);


            // Return result
            return returnbytes;
        } // ConvertStringToByte()
    } // class WOL 

    
    // ****************************************************************
} // namespace Utilities
