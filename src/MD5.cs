using System.Text;

public class MD5 {
	/// <summary>
	/// MD5 of the string's UTF-8 bytes as 32 lower-case hex digits.
	/// </summary>
	public static string MD5Sum (string strToEncrypt) {
		byte[] hashBytes = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hashString = new StringBuilder();
		for (int i = 0; i < hashBytes.Length; i++) {
			hashString.Append(hashBytes[i].ToString("x2"));
		}
		return hashString.ToString();
	}
}
