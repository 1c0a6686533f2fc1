/*
 * Round-trips arrays, a vector and string lists through PlayerPrefsX, and checks the defaults it
 * returns for keys that were never written.
 */
using UnityEngine;
using Xunit;

public class PlayerPrefsXTests : SceneTest {
	[Fact]
	public void ArraysAndVectorsComeBack() {
		Assert.True(PlayerPrefsX.SetIntArray("i", 1, -2, 3));
		// The default value and length are ignored once the key exists.
		Assert.Equal(new[] { 1, -2, 3 }, PlayerPrefsX.GetIntArray("i", 9, 1));
		PlayerPrefsX.SetBoolArray("b", true, false);
		Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
		PlayerPrefsX.SetFloatArray("f", 0.5f, 2);
		Assert.Equal(new[] { 0.5f, 2f }, PlayerPrefsX.GetFloatArray("f"));
		PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3));
		Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsX.GetVector3("v"));
		// "a|b" survives with the default separator, and an explicit '|' separator works when both
		// the set and the get use it.
		PlayerPrefsX.SetStringArray("s", "a|b", "c");
		Assert.Equal(new[] { "a|b", "c" }, PlayerPrefsX.GetStringArray("s"));
		PlayerPrefsX.SetStringArray("t", '|', "a", "b");
		Assert.Equal(new[] { "a", "b" }, PlayerPrefsX.GetStringArray("t", '|'));
	}

	[Fact]
	public void MissingKeysGiveDefaults() {
		Assert.Equal(new[] { 7, 7 }, PlayerPrefsX.GetIntArray("none", 7, 2));
		Assert.Equal(new[] { true }, PlayerPrefsX.GetBoolArray("none", true, 1));
		Assert.Equal(new[] { "x", "x" }, PlayerPrefsX.GetStringArray("none", "x", 2));
		Assert.Empty(PlayerPrefsX.GetFloatArray("none"));
		Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("none"));
		PlayerPrefsX.SetIntArray("i", 4);
		// Setting an empty array returns false and leaves the stored [4] as it was.
		Assert.False(PlayerPrefsX.SetIntArray("i"));
		Assert.Equal(new[] { 4 }, PlayerPrefsX.GetIntArray("i"));
	}
}
