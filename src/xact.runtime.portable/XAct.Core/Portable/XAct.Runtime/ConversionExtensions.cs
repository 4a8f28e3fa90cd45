/*
 * Converts byte arrays to text: uppercase hex with two characters per byte, one char per byte, or
 * Base64. Null handling differs: hex validates against null, the char conversion returns null, and
 * Base64 returns an empty string.
 */
using System;
using XAct.Diagnostics;
namespace XAct
{
    public static class ConversionExtensions
    {
        public static string ToHexString(this byte[] byteArray)
        {
            byteArray.ValidateIsNotNull("byteArray");
            char[] l_charArray = new char[byteArray.Length * 2];
            int l_charArrayCounter = 0;
            foreach (byte b in byteArray)
            {
                // The high nibble comes first: byte 175 gives 175/16 = 10, which is 'A', then
                // 175%16 = 15, which is 'F', so "AF".
                l_charArray[l_charArrayCounter] = GetHexChar(b / 16);
                l_charArray[l_charArrayCounter + 1] = GetHexChar((b % 16));
                l_charArrayCounter += 2;
            }
            return new string(l_charArray, 0, l_charArray.Length);
        }
        private static char GetHexChar(int number)
        {
            // 0 to 9 become ASCII '0' to '9' by adding 48; 10 to 15 become 'A' to 'F' as 65 + (n -
            // 10).
            if (number < 10) return (char)(number + 48);
            return (char)((number - 10) + 65);
        }
        public static char[] ByteArrayToCharArray(this byte[] bytesArray)
        {
            // Each byte becomes the char with the same code, from 0 to 255, with no text encoding
            // applied.
            return (bytesArray == null) ? default(char[]) : Array.ConvertAll(bytesArray, b => (char)b);
        }
        public static string ByteArrayToBase64(byte[] bytesArray)
        {
            return bytesArray != null ? Convert.ToBase64String(bytesArray) : string.Empty;
        }
    }
}
