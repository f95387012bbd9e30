using System.Text;
using Xunit;

namespace Game.Tests
{
	// The asset installer decodes each downloaded file with Revert and checks it with GetHash.
	public class SecretCodeTests
	{
		[Fact]
		public void RevertUndoesConvertAndGetHashAgreesWithIt()
		{
			byte[] plain = Encoding.UTF8.GetBytes("asset body, long enough to wrap the key byte several times over");
			byte[] coded = (byte[])plain.Clone();
			long hash = SecretCode.Convert(coded);
			Assert.NotEqual(plain, coded);

			byte[] back = new byte[coded.Length];
			long revertHash = SecretCode.Revert(coded, back);
			Assert.Equal(plain, back);
			Assert.Equal(hash, revertHash);
			Assert.Equal(hash, SecretCode.GetHash(coded));
		}
	}
}
