using System;
using System.Text;

namespace IxreRio.V3Encryption
{
    /// <summary>
    /// Reversible codec for the user passwords kept in the users table. Encode moves every
    /// printable ASCII character on within its own set (capitals, small letters, digits, the
    /// rest) by an amount drawn from a sequence seeded by the key, and parks the result in the
    /// private-use area; DownCode folds those codes back into their set, which gives the stored
    /// text; Decode turns stored text back into the password. Other characters pass through
    /// unchanged. With salt set, Encode puts a random salt character in front that also seeds the
    /// sequence, so the same text encodes differently each time; Decode with salt set reads it
    /// back.
    /// </summary>
    public static class V3Encryption
    {
        private static readonly string[] Sets =
        {
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ",
            "abcdefghijklmnopqrstuvwxyz",
            "0123456789",
            " !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~"
        };

        // Parked codes: Parked + 256 * set + place in the set + shift.
        private const int Parked = 0xE000;

        private static readonly Random SaltSource = new Random();

        public static string Encode(string s, long key, bool salt)
        {
            s = s ?? string.Empty;
            StringBuilder sb = new StringBuilder(s.Length + 1);
            int saltValue = 0;
            if (salt)
            {
                lock (SaltSource)
                    saltValue = SaltSource.Next(Sets[0].Length);
                sb.Append((char)(Parked + saltValue));
            }

            long state = Seed(key, saltValue);
            foreach (char c in s)
            {
                int shift = NextShift(ref state);
                int set, place;
                if (Find(c, out set, out place))
                    sb.Append((char)(Parked + 256 * set + place + shift % Sets[set].Length));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static string DownCode(string s)
        {
            if (s == null)
                return null;

            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                int set = (c - Parked) / 256;
                if (c >= Parked && set < Sets.Length)
                    sb.Append(Sets[set][(c - Parked) % 256 % Sets[set].Length]);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static string Decode(string s, long key, bool salt)
        {
            if (s == null)
                return null;

            int start = 0;
            int saltValue = 0;
            int set, place;
            if (salt && s.Length > 0 && Find(s[0], out set, out place) && set == 0)
            {
                saltValue = place;
                start = 1;
            }

            long state = Seed(key, saltValue);
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = start; i < s.Length; i++)
            {
                int shift = NextShift(ref state);
                if (Find(s[i], out set, out place))
                {
                    int length = Sets[set].Length;
                    sb.Append(Sets[set][(place - shift % length + length) % length]);
                }
                else
                    sb.Append(s[i]);
            }
            return sb.ToString();
        }

        private static bool Find(char c, out int set, out int place)
        {
            for (set = 0; set < Sets.Length; set++)
            {
                place = Sets[set].IndexOf(c);
                if (place >= 0)
                    return true;
            }
            place = -1;
            return false;
        }

        private static long Seed(long key, int saltValue)
        {
            return ((key ^ (saltValue * 7919L)) & 0x7FFFFFFF);
        }

        // Linear congruential sequence, one shift per character.
        private static int NextShift(ref long state)
        {
            state = (state * 1103515245L + 12345L) & 0x7FFFFFFF;
            return (int)((state >> 8) & 0xFFFF);
        }
    }
}
