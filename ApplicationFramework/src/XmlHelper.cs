namespace ApplicationFramework
{
	public class XmlHelper
	{
		public XmlHelper()
		{
		}
		//hex number lookup table
		static readonly private char[] HEXNUM = new char[] {'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

		//converts a byte array to a hex number in string format
		public static string BytesToHexString(byte[] data, int len)
		{
			System.Text.StringBuilder build = new System.Text.StringBuilder(len*2);
			for(int i=0;i<len;i++)
			{
				build.Append(HEXNUM[data[i]>>4]); //highest 4 bits
				build.Append(HEXNUM[data[i]&0xF]); //lowest 4 bits
			}
			return build.ToString();
		}

		//converts a hex number in string format (as BytesToHexString writes it) back to a byte array
		public static byte[] HexStringToByte(string hex)
		{
			byte[] data = new byte[hex.Length/2];
			for(int i=0;i<data.Length;i++)
			{
				data[i] = System.Convert.ToByte(hex.Substring(i*2, 2), 16);
			}
			return data;
		}
	}
}
