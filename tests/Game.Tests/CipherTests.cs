using com.lanralin.crypt;
using Xunit;

public class CipherTests
{
	[Fact]
	public void AesWithTheClientKeyRoundTrips()
	{
		AESCipher cipher = new AESCipher("0123456789abcdef", "0123456789abcdef");
		byte[] plain = System.Text.Encoding.UTF8.GetBytes("R_GAME_BASEINFO");
		byte[] sealedBytes = cipher.Encrypt(plain);
		Assert.NotEqual(plain, sealedBytes);
		Assert.Equal(plain, cipher.Decrypt(sealedBytes));
	}
}
