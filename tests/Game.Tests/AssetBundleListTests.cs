using System;
using System.Text;
using Garrimex;
using Xunit;

namespace Game.Tests
{
	// The installer decodes list.unity3d into an AssetBundleList and compares its hash with hash.unity3d;
	// a list that does not hold together must fail instead of installing wrong entries.
	public class AssetBundleListTests
	{
		static byte[] List(short secondGroup)
		{
			var w = new BinaryBuilder();
			w.Add(2); w.Add(1); w.Add(1);		// groups and their sizes
			w.Add(2);							// items
			Item(w, "model/a", 0, 0, 0u, 100, 0x1122334455667788L);
			Item(w, "atlas/b", secondGroup, 0, 100u, 50, -5L);
			return w.GetArray();
		}

		static void Item(BinaryBuilder w, string name, short grp, int no, uint pos, int size, long hash)
		{
			foreach (byte b in Encoding.ASCII.GetBytes(name)) w.Add(b);
			w.Add((byte)0);
			w.Add(grp); w.Add(no); w.Add(pos); w.Add(size); w.Add(hash);
		}

		[Fact]
		public void CodedListDecodesInPlaceWithTheHashOfItsContent()
		{
			byte[] bin = List(1);
			long hash = SecretCode.Convert(bin);
			var list = new AssetBundleList(bin, bin);
			Assert.Equal(hash, list.Hash);
			Assert.Equal(new[] { 1, 1 }, list.GrpSizeList);
			AssetBundleList.Item b = list.ItemList[1];
			Assert.Equal(("atlas/b", 1, 100u, 50, -5L, 1), (b.name, b.grp, b.pos, b.size, b.hash, b.tno));
			Assert.Equal(0x1122334455667788L, list.ItemList[0].hash);
		}

		[Fact]
		public void ItemInAMissingGroupIsRejected()
		{
			byte[] bin = List(2);
			SecretCode.Convert(bin);
			Assert.Throws<FormatException>(() => new AssetBundleList(bin, new byte[bin.Length]));
		}
	}
}
