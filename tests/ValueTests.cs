/*
 * Checks CryptographyTool round trips for every pairing of 16- and 32-character Init arguments,
 * and checks BroadcastValue callbacks.
 */
using System.Collections.Generic;
using Xunit;

public class ValueTests : GameTest
{
	[Fact]
	public void AesRoundTripAndBadSizes()
	{
		var c = Singletone<CryptographyTool>.Instance;
		string k16 = "0123456789abcdef", k32 = k16 + "ghijklmnopqrstuv";
		foreach (var kv in new[] { new[] { k16, k16 }, new[] { k32, k32 }, new[] { k16, k32 }, new[] { k32, k16 } })
		{
			c.Init(kv[0], kv[1]);
			string e = c.Encrypt("볼 ball ボール");
			Assert.NotEqual("", e);
			Assert.Equal("볼 ball ボール", c.Decrypt(e));
		}
		// A 17-character first argument or a 5-character second argument to Init makes Encrypt
		// return an empty string.
		c.Init(k16 + "x", k16);
		Assert.Equal("", c.Encrypt("a"));
		c.Init(k16, "short");
		Assert.Equal("", c.Encrypt("a"));
	}

	[Fact]
	public void BroadcastFiresOnEverySet()
	{
		var got = new List<int>();
		var b = new BroadcastValue<int>(got.Add);
		b.Value = 3;
		// Setting the same value again still fires the callback.
		b.Value = 3;
		b.Value = 7;
		Assert.Equal(new[] { 3, 3, 7 }, got);
		Assert.Equal(3, b.PrevValue);
		new BroadcastValue<int>(null).Value = 1;
	}
}
