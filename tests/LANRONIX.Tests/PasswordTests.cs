using LANRONIX.Tools;
using Xunit;

namespace LANRONIX.Tests
{
	public class PasswordTests
	{
		[Fact]
		public void WrongPasswordIsRefused()
		{
			using (var protection = new UserPasswordProtection("USER_KEY_PLACEHOLDER"))
			{
				uint userId;
				byte level;
				Assert.False(protection.VerifyPassword("ABCDEFGH", out userId, out level));
			}
		}
	}
}
