/*
 * Holds a message as text, kept as a char array, or as a byte buffer of a given length. Texto
 * converts between string and chars, and a null array reads back as an empty string.
 */
namespace Stockman.ZSocket
{
    public class Mensaje
    {
        private byte[] BtFIC = null;
        private char[] StTXT = null;

        public Mensaje()
        {
        }

        public Mensaje(long iLen)
        {
            this.BtFIC = new byte[iLen];
        }

        public string Texto { get { return new string(this.StTXT); } set { this.StTXT = value.ToCharArray(); } }
        public char[] CharArray { get { return this.StTXT; } set { this.StTXT = value; } }
        public byte[] Fichero { get { return this.BtFIC; } set { this.BtFIC = value; } }
    }
}
