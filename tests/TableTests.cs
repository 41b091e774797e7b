using System;
using Xunit;

public class TableTests {

	[Fact]
	public void BasaReadsFirstTableUpTo3000ThenBaza1(){
		Assert.Equal(baza.words[1, 1], Main.basa(1, 1));
		Assert.Equal(baza.words[100, 4], Main.basa(100, 4));
		// level 3000 still indexes the first table, which holds rows 0 to 100 only
		Assert.Throws<IndexOutOfRangeException>(() => Main.basa(3000, 1));
		Assert.Equal(baza1.words[1, 1], Main.basa(3001, 1));
		Assert.Equal(baza1.words[500, 2], Main.basa(3500, 2));
		Assert.Equal("Аутоиммунный", Main.basa(3183, 1));
	}
}
