/*
 * Prints a configured header and body on the selected or default printer, after substituting
 * placeholder values. Print copies the settings text into _head and _body, replaces each wildcard
 * key, decodes an optional logo and joins the text into one stream read through _sr. PrintDocument
 * then raises PrintPage once per page. Each call draws the fixed page header and as many text
 * lines as fit, leaving _sr at the next unread line and closing it after the last page. Because
 * these fields hold one job's state, calls to Print on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using log4net;
using ObjectDumperManager;

namespace Utilities
{
    public class Printer
    {
        private readonly ILog logger;
        private const string HTML_TEMPLATE = @"<html>
                <head>
                <title>Radio Operator</title>
                <style type=""text/css""> 
                      body { font-family: verdana, sans-serif;} 
                </style> 

                </head>
                <div style=""background-color: #ffd; border-bottom: solid 1px black; text-align: left;"">
                    <img alt="""" src=""data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAADAAAAAwCAYAAABXAvmHAAAABHNCSVQICAgIfAhkiAAAAAlwSFlzAAAN1wAADdcBQiibeAAAABl0RVh0U29mdHdhcmUAd3d3Lmlua3NjYXBlLm9yZ5vuPBoAAAlISURBVGiB1ZptjFTVGcd/59w7987sLMsusy+zCwiCgEVQBAFBEKlv0TbVNhQjbWI/1KRRU2sTbWI0rX6wTT+02liaCm3VJm21wWoLNvKiiAIFDW9FqyYK7G7Xndld2NmZuTP37Zx+GHZFmJldxLLr/8vJOc+55/z/5zzn5TkzQmvNFxnmaBOohiuWXNXtB0HLYF4IkTqw91/JU+vI809r5PCDoOXJx3/OrOmTmTV9MlrrltPrjGkBEdNMPfDgj4sAHx7rKgohUqfXGdMC3t69M+k4hShAEITR090HxriAkWBMC1i5cqVZLQ9jXMCA63WNq40XACKmWTiRd7pOrzOmBQR+0PSTh38UA5g2pTWmNU2n1zEBli5dGssH6gcScZ/S6oxKownbjn4qf/miJWmF/mXclI/v2rWrYAI4gbp/wbzZDy1fsjjylw1/pzvVO/RBsqWRb62+lXHj4kNlb+8/zJZtb+B63mciJaVk4fxLuemGFUNlW1/bye69+wnDsOq3Dz5wd9M/N7/6yL4D70aAR08uCn3PmtWrIrv3vI1tR7nrzjtYu+4Z7rrzDja9so1jHR+zZPGCTwTsO8TCKy7jgkltVTv70/MvsWb1LWeU5x2Hf7y8ja/fcjMR00Rrze69+/nKjSuprf1koJ7bsJGOjv+itcbzAoQQNNQ3sGb1qsi+A4/cMyRAa5rmz1/I1KkzOHT4fdauewaAteueYeZFF3H7bbeTSEwYavjba/r5zVO/481db1UVMCjidJimyTdu/RpXLl42VHb76m/y/IYX8E6ZVSEEv/jVrwmCECEEy5YuYcGCK1EqZHA9CK01ly1crF97ZRO+76GUGpbUaEIIgWVZrLzxqxx8a48wTzUcO9ZOW9tEhBhNipWhNXSnupg+bfpQ2acOhsd+9hiWbZ13YmeDMAxZ/9v1Q/my12mF5CN3Fv1enNEOF4SAeivPNPt9JGe6d1kBfX6C2qapfHnxPKRR+ay77Tvzee7pfZ8f2zJQoWLvngP09fXSFOk5w15WgKciTJ3UQqChM12o2sFHw9jPFZMm2Eye1MLRnkhZe8WIrKXeZkpTDCmr3zYuaIydG8NhMCVhIx2boxXsVdnNmxLHNgW3LkiUTYGq9s8jjRjVt8SyAizp09nVS13M4KqZdTTXWWVToKr980gnNkTo7OrFkn5ZAWVdKBHp48MP3mXVD4+hqu1CN/8UHn2+6gidK6SAejvPhVZfWXtZARLFdOs/MLaPBOAsnlUM08SKRDAjJoZhoEKF57n4fkAQhozW4T28AAHRaJS2tjYunvklGhoaSDQkUErRnUqR7knxzjuHSfekkVIizvM9pLoAAbFolPmXz2f2xXPZuGkjR44cIZ1OE4tFSUxI0DaxjeuuvYFDhw+yf/8+TNPENM/fe1nVnqSQrLzmOnLZHA8//BDSNLCsCNFoFGlIutMp2jvb2bdvHzfddDNXL7+Grdu2UDsujhQjj1br6uqYcdEMcvk8vb29TGxro72jnf7+/mG/rdhLEATMmnUxnZ2drF+/HtMyMaQkDBRBGBCqEKUUYaDIZDI8+8dn6Un1MP3C6eSyuRERtyyLOZfMIQxCikWXjz/uIpfPY1kRki1JGuobhnXJsgKCMCRWE2NS22Re/NuL1MRr0Ao0gAApBYYwkFIgpAAhEAg2btpIc0sSKQ1c1x1WwOJFi4nHa+k9cYJXtm7HKQTkch4vvPQyBw/9m0tmz2bF1SuqtlHWhQLPJzl1Gtte3UaoQrTSIEEiEIBAYJgSGUikEKWZMSSe57J3zx4aGxtJpbqxbbtix/F4nIMHD9J3/DiTJk7h/vtW4eQdgiBAac2f/7qB13e8wZw5sxFCUOkVvawAP/AxpUl3VzcqVIQqRFIiKw1BECjCoochJGakFNMqrVGhIp1O09jUiOtVn4Hrr72e7Tu2Uzc+wbIlV7Lp5Y3kc3nyjkOxUGTp0qvY9tp2jhw9yvJly9nxxo6RC3CLHtIwyAxkQIDWGiFASEGxGHD8eB9CwPj6BuI10dIIoVFK4eTzKAXFYmUBtm2RzWXp7+9n3mVXsGXzZvzAIzMwQDQapSedZufON2lNJuk7nqI12UokEsH3z7xOVFwDuWyOMAyQQoAANEjDIAgDZs6YgWVZZLMDBKq0GCNm6ZAThiSbzaHCyrG17wccOLAfrTWO49DR2U7f8eOMq40zkOlHKUUqlSKbzQKwecvmis8tZQWYhqCnJ41A0N+foeAUKLpF3EIRgEOHDuI4DlJIVBAM2T3XQ2vI9PdjVwlNo3aUa1asRAhBe3s7YRiSHRigvb2DXC5PGIb4gU9XV+klcdGiRRXbKutChmHSn8lgRaOoTKa0XYaKMAwxDYPm1lakNDGkQOtSeRgqVKgwTYO8k6OuLl6uaQAKxQKZTAaA7lQ3ColSamihaq3JOy6xGrCsZlzXrfhaUlZANBajJ93L+PH19KTTQ9MnhSACWKaJHbXxfQ/P9fF9v7R7qBCEje+7xGoqv1Bqrdn66lYA6upq6OzoJAgCIqZRWkdFF9M0mTFrGp7nsf317RXbKisgFoti2xEGcgPU1deTy2bQqhTSKa0JwgAo7VaeVyIfeD5+qDEjAXV1E4jFouWaPgNSSi6ZM4sjRzoZGBgABE3NzUyd0lZaf8Og4lWisbmR9qMdhEphRqIEvls6tAClJNLwCfyAIAjwfY9C0ccwDeLxGI3NjSMiPwghBNOmTT7pJgIpR34hlEKUv7QY0iDZmqQmaiEFuF6I4xTI5wu4rkfBKZDN5snl8jgFn3g8RnPTBJKtSQxpnJWAITJSnhV5IYQ0qRK2xGJRLpg6md50L7adwXFcPN/HKbhQcDFNA9uOUlNjU18/nsbmxs9M/jPCMgEDQV93dypx6dxLee+D9z5Vw5AGLckW6saPp+A4uK47dEhFoza2bROrqRmxz58r5s6ZS3d3CgR9gGkCYeAHf1j71Lp7v3/39yKNibPz3/ONvr4+nnhyrR94/tOAJwAjkUgkmydOvtey7e9qrRtGmWNVCMQJ1y3+PtXZ/sSJEyc6RemeI2qAWiAO1AAxIApEgP/v09vwqAFCwDvJxQEGgLTWWp38gUM7QggFBKdUtChts2NBgAJ8wAUywIDWWsHJHzgGIUrhj8Uno28AxZMNjAbkSS6D5AuDxAchvuh/t/kf1tsNn+aaL2EAAAAASUVORK5CYII="" border=0/>
                    <span style=""font-size:1.2em"">Radio Operator Aktionsdruck</span>
                    <p>{HEAD}<p/>
                </div>

                <br />
                <br />

                <p>{BODY}<p/>

                <div style=""clear: both; background-color: #ffd; border-top: solid 1px black; text-align: center;"">
                <span style=""font-size: 0.8em"">created by Radio Operator Pro Version<br/>www.vendor-site.example</span>
                </div>

                </body>
                </html>";

        /// <summary>
        /// Source of the header and body templates, the logo, and the printer name used on every
        /// call.
        /// </summary>
        private Demo.Print _settings;

        /// <summary>
        /// Created for each Print call and shared across PrintPage calls, which read it forward
        /// line by line.
        /// </summary>
        private StreamReader _sr;

        /// <summary>
        /// Working copies after substitution, so the templates in _settings stay unchanged between
        /// calls.
        /// </summary>
        private string _head;
        private string _body;
        /// <summary>
        /// Null when no logo is configured, and PrintPage then skips drawing it.
        /// </summary>
        private Image _logo;

        /// <summary>
        /// Configures log4net from the XML configuration on every construction, and dumps the
        /// settings when debug logging is on.
        /// </summary>
        public Printer(Demo.Print p)
        {
            logger = LogManager.GetLogger(typeof(FileWriter));
            log4net.Config.XmlConfigurator.Configure();

            if (logger.IsDebugEnabled)
                ObjectDumper.DumpObject(p, "FileWriterSettings", true);

            _settings = p;
        }

        public void Print(Dictionary<string, string> wildCards)
        {
            _head = _settings.Head;
            _body = _settings.Body;
            // A null or empty dictionary leaves the text unchanged. Each key is replaced as
            // literal text, in enumeration order: with {"#A#": "12"}, "Unit #A#" becomes "Unit
            // 12". A value that contains a later key is replaced again.
            if (wildCards != null && wildCards.Count > 0)
            {
                if (logger.IsDebugEnabled)
                    ObjectDumper.DumpObject(wildCards, "wildCards", true);

                foreach (var item in wildCards)
                {
                    _head = _head.Replace(item.Key, item.Value);
                    _body = _body.Replace(item.Key, item.Value);
                }
            }
            // An invalid Base64 string makes Convert throw FormatException, which ends Print
            // before anything is printed.
            if (string.IsNullOrEmpty(_settings.LogoBase64))
                _logo = null;
            else
                _logo = Base64StringToBitmap(_settings.LogoBase64);

            try
            {
                PrintDocument pd = new PrintDocument();
                _sr = new StreamReader(GenerateStreamFromString(BuildSite()));

                pd.PrinterSettings.PrinterName = _settings.PrinterName;
                // An empty name falls back to the printer that a new PrinterSettings reports as
                // the default.
                if (string.IsNullOrEmpty(pd.PrinterSettings.PrinterName))
                {
                    pd.PrinterSettings.PrinterName = new PrinterSettings().PrinterName;
                }
                // Margins are in hundredths of an inch, but PrintPage draws at fixed coordinates
                // of its own.
                pd.PrinterSettings.DefaultPageSettings.Margins.Top = 10;
                pd.PrinterSettings.DefaultPageSettings.Margins.Bottom = 10;
                pd.PrinterSettings.DefaultPageSettings.Margins.Right = 10;
                pd.PrinterSettings.DefaultPageSettings.Margins.Left = 10;

                // The handler must be attached before pd.Print(), which raises it repeatedly while
                // HasMorePages is true.
                pd.PrintPage += new PrintPageEventHandler(PrintPage);

                pd.Print();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a bitmap that does not depend on the decoded stream, so the stream can be closed
        /// here.
        /// </summary>
        private static Bitmap Base64StringToBitmap(string base64String)
        {
            Bitmap bmpReturn = null;
            var byteBuffer = Convert.FromBase64String(base64String);

            MemoryStream memoryStream = new MemoryStream(byteBuffer);
            memoryStream.Position = 0;

            // A copy: the image read from the stream needs the stream as long as it lives.
            using (Image image = Bitmap.FromStream(memoryStream))
                bmpReturn = new Bitmap(image);

            memoryStream.Close();
            memoryStream = null;
            byteBuffer = null;

            return bmpReturn;
        }

        private string BuildSite()
        {
            // The two line breaks put one empty line between header and body once the text is read
            // back line by line.
            return _head + "\r\n\r\n" + _body;
        }

        /// <summary>
        /// Draws the fixed page header on each page: a resource image at (20,20), the optional logo
        /// scaled to 48x48 at (700,20), the title, and a rule at y=100. The text lines go below
        /// that rule.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = new Font("Verdana", 12);

            e.Graphics.DrawImage(ClassLibrary1.Properties.Resources.radio, new Point(20, 20));
            if (_logo!= null)
                e.Graphics.DrawImage(_logo, 700, 20, 48, 48);
            e.Graphics.DrawLine(new Pen(System.Drawing.Color.Black), 0, 100, 800, 100);

            e.Graphics.DrawString("Radio Operator Aktionsdruck", new Font(font, FontStyle.Bold), Brushes.Black,
                                  100, 50, new StringFormat());


            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            string text = null;

            // The line count is based on the page height below y=100, where the text starts, in
            // whole lines. For example, a font height of 20 on a 1100-high page gives 50 lines.
            linesPerPage = (int)((e.PageBounds.Height - 100)/font.GetHeight(e.Graphics));
            text = _sr.ReadLine();

            while (count < linesPerPage - 1 && text != null)
            {
                yPos = 100 + (count*font.GetHeight(e.Graphics));
                // A maximum width of 800 lets MeasureString wrap long lines, but yPos still
                // advances by one line height per line.
                SizeF size = e.Graphics.MeasureString(text, font, 800);
                e.Graphics.DrawString(text, font, Brushes.Black, new RectangleF(new PointF(10, yPos), size),
                                      StringFormat.GenericTypographic);
                count++;
                text = _sr.ReadLine();
            }

            yPos = 100 + (count*font.GetHeight(e.Graphics));
            e.Graphics.DrawString(text, font, Brushes.Black, 10, yPos, new StringFormat());
            // A non-null text means the reader had not reached the end. The next PrintPage call
            // continues from _sr, and the reader is closed only after its last line.
            if (text != null)
                e.HasMorePages = true;
            else
            {
                e.HasMorePages = false;
                _sr.Close();
            }
        }

        /// <summary>
        /// The writer is left open because disposing it would also close the stream. Resetting
        /// Position to 0 makes the reader start at the first character.
        /// </summary>
        public Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}
