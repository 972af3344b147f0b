using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves through PlayerPrefs with the key hashed and the value encrypted, so the prefs hold
/// neither names nor numbers in plain text. A key never set reads as the default given.
/// </summary>
public static class SecurityPlayerPrefs {
	private const string SECRET = "aaa.SecurityPlayerPrefs";
	private static readonly byte[] aesKey = SHA256.HashData(Encoding.UTF8.GetBytes(SECRET));

	private static string HashKey(string key) {
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(SECRET + key)));
	}

	public static void SetString(string key, string value) {
		using (Aes aes = Aes.Create()) {
			aes.Key = aesKey;
			byte[] iv = RandomNumberGenerator.GetBytes(16);
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
			byte[] data = new byte[iv.Length + cipher.Length];
			iv.CopyTo(data, 0);
			cipher.CopyTo(data, iv.Length);
			PlayerPrefs.SetString(HashKey(key), Convert.ToBase64String(data));
		}
	}

	public static string GetString(string key, string defaultValue) {
		string hashedKey = HashKey(key);
		if (!PlayerPrefs.HasKey(hashedKey))
			return defaultValue;

		byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(hashedKey));
		using (Aes aes = Aes.Create()) {
			aes.Key = aesKey;
			return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
		}
	}

	public static void SetInt(string key, int value) {
		SetString(key, value.ToString());
	}

	public static int GetInt(string key, int defaultValue) {
		return Int32.Parse(GetString(key, defaultValue.ToString()));
	}
}
