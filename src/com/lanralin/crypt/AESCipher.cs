using System;
using System.Text;
using System.Security.Cryptography;

namespace com.lanralin.crypt
{
	/// <summary>
	/// AES 암호화/복호화를 수행한다.
	/// </summary>
	public class AESCipher
	{
		#region 변수 선언부
		private ASCIIEncoding ascIIEncoding;
		private RijndaelManaged rijndael;
		#endregion 변수 선언부

		#region 생성자 & 소멸자
		/// <summary>
		/// AESCipher 기본 생성자
		/// </summary>
		/// <param name="key">키 문자열</param>
		/// <param name="iv">초기화 벡터</param>
		public AESCipher(string key, string iv)
		{			
			this.ascIIEncoding = new ASCIIEncoding();
			this.rijndael = new RijndaelManaged();

			// ECB encrypts each 16-byte block independently, so the IV set below has no effect on
			// output.
			this.rijndael.Mode	 = CipherMode.ECB;
			this.rijndael.Padding = PaddingMode.PKCS7;
			this.rijndael.KeySize  = 128;
			this.rijndael.BlockSize = 128;

			// When either string is null or empty, a random 128-bit key is generated and reused as
			// the IV.
			if( key == null || key == string.Empty || iv == null || iv == string.Empty )
			{
				this.rijndael.GenerateKey();
				this.rijndael.IV = this.GetKey();
			}
			else
			{
				// Only key is read here, and iv merely has to be non-empty. The key's ASCII bytes
				// become both key and IV, so it must be exactly 16 characters to fit the 16-byte
				// block.
				byte[] _IV = System.Text.Encoding.ASCII.GetBytes(key);

				this.rijndael.Key = _IV;
				this.rijndael.IV  = _IV;
			}
		}
		#endregion 생성자 & 소멸자

		#region 초기화 관련 메서드
		/// <summary>
		/// 현재 Key값을 반환한다.
		/// </summary>
		/// <returns>Key값</returns>
		public byte [] GetKey()
		{
			return this.rijndael.Key;
		}
		#endregion 초기화 관련 메서드

		#region Encrypt()
		/// <summary>
		/// 주어진 평문을 Hex 문자열 형태의 암호문으로 만들어 반환한다.
		/// </summary>
		/// <param name="text">평문</param>
		/// <returns>Hex 문자열 형태의 암호문</returns>
		public string Encrypt(string text)
		{
			byte [] cipherBytes = null;
			ICryptoTransform encryptor  = null;

			if(text==null)
				text = string.Empty;

			try
			{
				cipherBytes = new byte[0];
				encryptor    = this.rijndael.CreateEncryptor();

				byte [] plainBytes = this.ascIIEncoding.GetBytes(text);
				cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
			}
			catch
			{
				// Any failure surfaces as ArgumentException naming "text", whatever the real
				// cause.
				throw new ArgumentException("text is not a valid string!(Encrypt)", "text");
			}

			finally
			{				
			}

			// Two uppercase hex digits per byte: a 5-character text pads to one block, giving 32
			// hex characters.
			return byte2Hex(cipherBytes);
		}
		/// <summary>
		/// 주어진 평문을 Bytes로 인코딩된 암호문을 만들어 반환한다.
		/// </summary>
		/// <param name="plainText">평문</param>
		/// <returns>바이트 형태의 암호문</returns>
		public byte [] Encrypt(byte [] plainText)
		{
			byte [] cipherBytes = null;
			ICryptoTransform encryptor  = null;

			try
			{
				cipherBytes = new byte[0];
				encryptor	= this.rijndael.CreateEncryptor();
				// PKCS7 always adds padding, so 16 input bytes become 32 and 0 become 16. Null
				// input ends in the ArgumentException below.
				cipherBytes = encryptor.TransformFinalBlock(plainText, 0, plainText.Length);
			}
			catch
			{
				throw new ArgumentException("text is not a valid string!(Encrypt)", "text");
			}

			finally
			{}
			return cipherBytes;
		}  
		#endregion

		#region Decrypt()
		/// <summary>
		/// Hex 문자열 형태의 암호문을 평문으로 바꿔낸다.
		/// </summary>
		/// <param name="text">Hex 문자열 형태의 암호문</param>
		/// <returns>평문</returns>
		public string Decrypt(string text)
		{
			byte [] plain = null;
            ICryptoTransform decryptor = null;

			if(text == null || text == string.Empty)
			{
				throw new ArgumentException("text is not null.");
			}
            try 
			{
				plain	  = new byte[0];
				decryptor = this.rijndael.CreateDecryptor();
				
				byte [] cipher = this.hex2Byte(text);
				plain		   = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
			}
			catch
			{
				throw new ArgumentException("text is not a valid string!(Decrypt)", "text");
			}

			finally
			{}
				
			// The plain bytes are read back as ASCII.
			return this.ascIIEncoding.GetString(plain);
		}		
		/// <summary>
		/// 주어진 암호문을 평문으로 바꿔낸다.
		/// </summary>
		/// <param name="cipherBytes">바이트 형태의 암호문</param>
		/// <returns>평문</returns>
		public byte [] Decrypt(byte [] cipherBytes)
		{
			byte [] plain = null;
			ICryptoTransform decryptor = null;

			try
			{
				plain	  = new byte[0];
				decryptor = this.rijndael.CreateDecryptor();
				
				// Input must be whole 16-byte blocks with valid padding under the same key;
				// anything else throws ArgumentException.
				plain		   = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
			}
			catch
			{
				throw new ArgumentException("text is not a valid string!(Decrypt)", "text");
			}

			finally
			{}

			return plain;
		}

		#endregion
		/// <summary>
		/// XOR암호화
		/// </summary>
		public byte [] EncryptXOR(byte [] cipherBytes, byte btKey)
		{
			// XOR with one key byte is its own inverse, so this and DecryptXOR are
			// interchangeable: 0x41 ^ 0x07 = 0x46, and 0x46 ^ 0x07 = 0x41.
			byte[] returnBytes = new byte[cipherBytes.Length];
			
			for(int i=0; i<cipherBytes.Length; i++)
				returnBytes[i] = (byte)(cipherBytes[i] ^ btKey);

			return returnBytes;
		}

		public byte[] DecryptXOR(byte [] cipherBytes, byte btKey)
		{
			byte[] returnBytes = new byte[cipherBytes.Length];
			
			for(int i=0; i<cipherBytes.Length; i++)
				returnBytes[i] = (byte)(cipherBytes[i] ^ btKey);

			return returnBytes;
		}

		#region Helper
		/// <summary>
		/// hex문자열을 byte배열로 변환한다.
		/// </summary>
		/// <param name="hex">hex문자열</param>
		/// <returns>바이트배열</returns>
		public byte [] hex2Byte(string hex)
		{
			// An odd-length string loses its last character, so "ABC" yields one byte, 0xAB.
			byte [] bytes = new byte[hex.Length/2];

			for(int i=0; i<bytes.Length; i++)
			{
				try
				{
					bytes[i] = Convert.ToByte(hex.Substring(i*2, 2), 16);
				} 

				catch 
				{
					throw new ArgumentException("hex is not a valid hex number!", "hex");
				}
			}
			
			return bytes;
		}

		/// <summary>
		/// byte배열을 hex문자열로 변환한다.
		/// </summary>
		/// <param name="bytes">바이트 배열</param>
		/// <returns>hex문자열</returns>
		public string byte2Hex(byte [] bytes)
		{
			string hex = string.Empty;

			// Null gives an empty string.
			if(bytes!=null)
			{
				for(int i=0; i<bytes.Length; i++)
					hex += bytes[i].ToString("X2");
			}

			return hex;
		}
		#endregion	Helper



	} // EndOf AESCipher
}
