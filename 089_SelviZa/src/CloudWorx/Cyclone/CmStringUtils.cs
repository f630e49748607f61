/*
 * Joins array elements with commas after a prefix. A null array yields "", and an empty array
 * yields just the prefix.
 */
using System.Text;

namespace SelviZa.CloudWorx.Cyclone
{
    class CmStringUtils
    {

        public static string ArrayToString<T>(T[] input, string preFix)
        {
            if (input == null) return "";
            int N = input.Length;
            StringBuilder sb = new StringBuilder(10 * N);
            sb.Append(preFix);
            for(int i = 0; i < N; i++)
            {
                // For example, {1,2,3} with prefix "ids:" gives "ids:1,2,3".
                sb.Append(input[i]);
                if(i != N - 1) sb.Append(",");
            }
            return sb.ToString();
        }

        public static string ArrayToString<T>(T[] input)
        {
            return ArrayToString<T>(input, "");
        }

    }
}
