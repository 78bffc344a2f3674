/*
 * Captures an exception's message, inner exception text and stack trace with a time stamp and a
 * new GUID. The user comment and mail address are set later. GetProperFormat then renders it all,
 * with version and licence details, as one plain-text report.
 */
using System;
using System.Text;

namespace Demo
{
    public class UnhandledException
    {
        public DateTime Date { get; set; }
        public string ID { get; set; }
        public string Exception { get; set; }
        public string InnerException { get; set; }
        public string StackTrace { get; set; }


        public string UserComment { get; set; }
        public string UserMailAddress { get; set; }

        public UnhandledException(DateTime dt, Exception e)
        {
            this.Date = dt;
            this.ID = Guid.NewGuid().ToString();
            this.Exception = e.Message;
            // InnerException stays null when there is none; StringBuilder.Append of a null string
            // adds nothing, so that report section stays empty.
            if (e.InnerException != null)
            {
                this.InnerException = e.InnerException.ToString();
            }
            this.StackTrace = e.StackTrace;
        }

        public string GetProperFormat()
        {
            StringBuilder str = new StringBuilder("Radio Operator Admin");
            str.Append("\nVersion:" + Operator.Globals.GetVersion() + "\n");

            // Licence info and remaining days are added only for Pro licences.
            if (Operator.Globals.UserLicence.IsPro)
            {
                str.Append(Operator.Globals.UserLicence.GetInfo());               
                str.Append(String.Format("noch {0} Tage", Operator.Globals.UserLicence.GetRemainingDays().ToString()));
            }
            
            str.Append("\n" + this.Date.ToString());
            str.Append("\n\nAddress:\n");
            str.Append(this.UserMailAddress);
            str.Append("\n\nComment:\n");
            str.Append(this.UserComment);
            str.Append("\n\nException:\n");
            str.Append(this.Exception);
            str.Append("\n\nInner Exception:\n");
            str.Append(this.InnerException);
            str.Append("\n\nStack Trace:\n");
            str.Append(this.StackTrace);
            // Every ampersand in the finished report, user text included, becomes a dollar sign.
            return str.ToString().Replace("&", "$");
        }
    }
}
