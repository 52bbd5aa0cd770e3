using System;
using System.IO;
using com.lanralin.crypt;

/// <summary>
/// The file format of the game's local saves (Version.bin, Ceritification.bin, GameConfigData.bin):
/// the BinaryWriter bytes the caller builds, AES-128 encrypted (AESCipher, ECB, PKCS7) with the
/// save key, and nothing else in the file. Decrypting gives back exactly the bytes written.
/// </summary>
public class EncryptSteam
{
	// AES-128 needs 16 ASCII characters.
	private const string SAVE_KEY = "mlbSaveFileKey16";

	private static AESCipher GetCipher()
	{
		return new AESCipher(SAVE_KEY, SAVE_KEY);
	}

	/// <summary>
	/// Encrypts the whole content of the stream and writes it to path, replacing the file. The
	/// stream is left open unless bCloseStream is set (the callers close it themselves).
	/// </summary>
	public static void EncryptMemStream(MemoryStream stream, string path, bool bCloseStream)
	{
		byte[] cipherBytes = GetCipher().Encrypt(stream.ToArray());

		File.WriteAllBytes(path, cipherBytes);

		if (bCloseStream)
		{
			stream.Close();
		}
	}

	public static bool FindEncryptFile(string path)
	{
		return File.Exists(path);
	}

	public static void DeleteEncryptFile(string path)
	{
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}

	/// <summary>
	/// The decrypted bytes, or null when the data is not in the save format.
	/// </summary>
	public static byte[] Decrypt2byte(byte[] encryptedData)
	{
		if (encryptedData == null || encryptedData.Length == 0)
		{
			return null;
		}

		try
		{
			return GetCipher().Decrypt(encryptedData);
		}
		catch (ArgumentException)
		{
			return null;
		}
	}

	/// <summary>
	/// The decrypted file as a stream at position 0, or null when the file is missing or is not in
	/// the save format.
	/// </summary>
	public static MemoryStream Decrypt2MemStream(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}

		byte[] plain = Decrypt2byte(File.ReadAllBytes(path));
		if (plain == null)
		{
			return null;
		}

		return new MemoryStream(plain);
	}

	/// <summary>
	/// Reads a file found by FindLatestDecryptableFile, in the same format.
	/// </summary>
	public static MemoryStream Decrypt2MemStream2(string path)
	{
		return Decrypt2MemStream(path);
	}

	/// <summary>
	/// The path of the save file when it exists and decrypts, otherwise null.
	/// </summary>
	public static string FindLatestDecryptableFile(string path)
	{
		MemoryStream stream = Decrypt2MemStream(path);
		if (stream == null)
		{
			return null;
		}

		stream.Close();
		return path;
	}
}
