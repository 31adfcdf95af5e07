/*
 * A plain data holder for five values (a name, a values string, an integer status, an email and an
 * id), each read and written through a matching property with no checks or conversion.
 */
namespace ClassLibrary
{
    public  class WebUrls
    {
        private string name;
        private string values;
        private int stat;
        private string Email;
        private string id;
        public string wName
        {
            get { return name; }
            set { name= value; }
        }
        public string wValues
        {
            get { return values; }
            set { values = value; }
        }
        /// <summary>
        /// Reads 0 until assigned; the string properties read null until assigned.
        /// </summary>
        public int wstat
        {
            get { return stat; }
            set { stat = value; }
        }
        public string wEmail
        {
            get { return Email; }
            set { Email = value; }
        }

        public string wID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
