using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System;
using JsonFx.Json;

/// <summary>
/// Highly-recommended PlayerPrefs Wrapper.
/// [SetClass: Don't reference classes you didn't write.]
/// </summary>
public class PlayerPrefsPro2
{
    /// <summary>
    /// Ex) PlayerPrefsPro2.Init("I♥U"); //MD5에서 Hash를 생성합니다.
    /// </summary>
    /// <param name="secretKey">기밀키</param>
    public static void Init(string secretKey)
    {
        // MD5 yields 16 bytes, a two-key TripleDES key. Init must run before any Set or Get, since
        // they use secret as the key.
        var md5 = new MD5CryptoServiceProvider();
        secret = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
    }

    private static byte[] secret;

    /// <summary>
    /// SetClass: Highly-recommended.
    /// Don't reference classes you didn't write.
    /// Ex) PlayerPrefsPro2.SetClass("Session", new MySession());
    /// </summary>
    /// <param name="key">해당 오브젝트에 대한 고유한 키</param>
    /// <param name="value">저장할 오브젝트</param>
    public static void SetClass(string key, object value)
    {
        // The pref name is the UTF-8 text of the key's MD5 hash. SetClass, GetClass, HasKey and
        // DeleteKey must derive it the same way, or saved entries can no longer be found.
        var md5 = MD5.Create();
        var keyHash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        var newKey = Encoding.UTF8.GetString(keyHash);


        string text = JsonWriter.Serialize(value);
        byte[] toEncryptedArray = Encoding.UTF8.GetBytes(text);
        //입력 한 Hash 정보를 사용하여 TripleDES 서비스 제공자 개체를 만듭니다.
        var tdes = new TripleDESCryptoServiceProvider();
        tdes.Key = secret;
        tdes.Mode = CipherMode.CBC;

        //TripleDES 변환 방식 작성
        ICryptoTransform cTransform = tdes.CreateEncryptor();

        //변환 값 수행
        var encryptedValue = cTransform.TransformFinalBlock(toEncryptedArray, 0, toEncryptedArray.Length);

        // The random IV is stored ahead of the ciphertext. A 10-byte JSON pads to 16 bytes, giving
        // 8 + 16 = 24 bytes, or 32 Base64 characters.
        byte[] iv = tdes.IV;
        byte[] stored = new byte[iv.Length + encryptedValue.Length];
        Buffer.BlockCopy(iv, 0, stored, 0, iv.Length);
        Buffer.BlockCopy(encryptedValue, 0, stored, iv.Length, encryptedValue.Length);

        string res = Convert.ToBase64String(stored);
        PlayerPrefs.SetString(newKey, res);
    }

    /// <summary>
    /// GetClass: Highly-recommended.
    /// Ex) PlayerPrefsPro2.GetClass&lt;MySession&gt;("Session");
    /// </summary>
    /// <param name="key">해당 오브젝트에 대한 고유한 키</param>
    /// <returns>deserialized 해제된 객체 자체를 리턴.</returns>
    public static T GetClass<T>(string key)
    {
        var md5 = MD5.Create();
        var keyHash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        var newKey = Encoding.UTF8.GetString(keyHash);

        // PlayerPrefs returns an empty string for an absent key; HasKey tells whether one was
        // saved.
        string text = PlayerPrefs.GetString(newKey);
        byte[] encryptedBytes = Convert.FromBase64String(text);

        var tdes = new TripleDESCryptoServiceProvider();
        tdes.Key = secret;
        tdes.Mode = CipherMode.CBC;

        // BlockSize is 64 bits, so the first 8 bytes are the IV written by SetClass. Input of 8
        // bytes or fewer is decrypted whole, with no IV split off.
        int ivLength = tdes.BlockSize / 8;
        if (encryptedBytes.Length > ivLength)
        {
            byte[] iv = new byte[ivLength];
            byte[] body = new byte[encryptedBytes.Length - ivLength];
            Buffer.BlockCopy(encryptedBytes, 0, iv, 0, ivLength);
            Buffer.BlockCopy(encryptedBytes, ivLength, body, 0, body.Length);
            tdes.IV = iv;
            encryptedBytes = body;
        }

        ICryptoTransform cTransform = tdes.CreateDecryptor();

        var resultArray = cTransform.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
        string decryptedText = Encoding.UTF8.GetString(resultArray);

        return JsonReader.Deserialize<T>(decryptedText);
    }
    /// <summary>
    /// Grants access to the HasKey function, returning whether a given key exists in the preference, utilizing a small degree of obfuscation.
    /// </summary>
    /// <param name="key">해당 오브젝트에 대한 고유한 키</param>
    public static bool HasKey(string key)
    {
        var md5 = MD5.Create();
        var keyHash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        var newKey = Encoding.UTF8.GetString(keyHash);

        return PlayerPrefs.HasKey(newKey);
    }
    /// <summary>
    /// Grants access to the DeleteKey function, deleting a given juxtaposition in the preference, utilizing a small degree of obfuscation.
    /// </summary>
    /// <param name="key">해당 오브젝트에 대한 고유한 키</param>
    public static void DeleteKey(string key)
    {
        var md5 = MD5.Create();
        var keyHash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        var newKey = Encoding.UTF8.GetString(keyHash);

        PlayerPrefs.DeleteKey(newKey);
    }
    /// <summary>
    /// Grants access to the DeleteAll function, deleting all saved key-value pairs.
    /// 기본으로 저장 된 모든 항목 삭제
    /// </summary>
    public static void DeleteAll()
    {
        // Clears every pref, including plain ones such as effectoff and the RM_ entries, not only
        // the encrypted ones.
        PlayerPrefs.DeleteAll();
    }
}
