using UnityEngine;
using System.Collections;

public class ToolUA
{
    /// <summary>
    /// Never assigned, so it stays 0 and is the only key in maxKey.
    /// </summary>
    private int key;    
    private System.Collections.Hashtable maxKey = new System.Collections.Hashtable();

    public ToolUA()
	{
		// Seeds the counter at 0, so the first nextKey call returns 1.
		maxKey.Add(key,key);
	}

	public int nextKey()
	{
        // The lock makes the read-increment-write step atomic for threads sharing this instance.
        // Successive calls return 1, 2, 3 and so on.
        lock (maxKey)
        {
            int max = (int)maxKey[key]+1;
            maxKey[key]=max;
            return max;
        }
	}

	public static long getSystemTime()
	{
		// Ticks are 100-nanosecond units of local time.
		return System.DateTime.Now.Ticks;
	}

    public static int StrToInt(string str)
    {
        int intValue = 0;
		if (str != null)
		{
			bool hex = false;
			if (str.Length >= 2)
			{
				char[] chArr = str.ToCharArray();
				char firstChar = chArr[0];
				char secondChar = chArr[1];
				
				if (firstChar == '\\')
				{
					if (secondChar == 'u' || secondChar == 'U')
					{
						hex = true;
					}
				}
				if (firstChar == '0')
				{
					if (secondChar == 'x' || secondChar == 'X')
					{
						hex = true;
					}
				}
			}
			
			if (hex)
			{
				intValue = parseInt(str.Substring(2), true);
			}
			else
			{
				intValue = parseInt(str, false);
			}
		}
		
        return intValue;
    }

    public static int parseInt(string str, bool hex)
    {
        char[] strArray = str.ToCharArray();
        int intValue = 0;
        ushort tempUshort = 0;
        if (!hex)
        {
            int i = 0;
            bool negative = false;
            if (strArray.Length > 0 && strArray[0] == '-')
            {
                negative = true;
                i++;
            }
            
            // Digits are read until the first non-digit: "12ab" gives 12, "-7" gives -7, and "abc"
            // gives 0. Arithmetic is unchecked, so values beyond int range wrap.
            for (; i < str.Length; i++)
            {
                tempUshort = (ushort)strArray[i];
                if (tempUshort >= '0' && tempUshort <= '9')
                {
                    intValue *= 10;
                    intValue += (int)(tempUshort - '0');
                }
                else
                {
                    break;
                }
            }
            
            if (negative)
            {
                intValue = -intValue;
            }
        }
        else
        {            
            // Each hex digit shifts in four bits, so "ff" gives 255. No sign is read, and past
            // eight digits the high bits are shifted out.
            for (int i = 0; i < strArray.Length; i++)
            {
                tempUshort = (ushort)strArray[i];
                if (tempUshort >= '0' && tempUshort <= '9')
                {
                    intValue <<= 4;
                    intValue |= (int)(tempUshort - '0');
                }
                else if (tempUshort >= 'a' && tempUshort <= 'f')
                {
                    intValue <<= 4;
                    intValue |= (int)(tempUshort - 'a' + 10);
                }
                else if (tempUshort >= 'A' && tempUshort <= 'F')
                {
                    intValue <<= 4;
                    intValue |= (int)(tempUshort - 'A' + 10);
                }
                else
                {
                    break;
                }
            }
        }
        return intValue;
    }
}
