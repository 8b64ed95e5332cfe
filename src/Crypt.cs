/*
 * Stores strings and ints in PlayerPrefs with both the key and the value encrypted by Rijndael
 * (256-bit key and block, CBC, zero padding) and then Base64-encoded. Encrypt always uses the same
 * key and IV, so the same plain key always gives the same ciphertext. That is why every getter,
 * setter and HasKey re-encrypts the plain key to find the stored entry. Ints are saved as
 * encrypted decimal text and parsed back on read.
 */
using System.Security.Cryptography;
using System.IO;
using System;
using UnityEngine;
using System.Text;

class Crypt : MonoBehaviour
{
    /// <summary>
    /// Its UTF-8 bytes are the cipher key and must be exactly 32 bytes for the 256-bit KeySize. The
    /// UTF-8 bytes of sIV must likewise be 32 bytes to match the 256-bit BlockSize.
    /// </summary>
    static string sKy = "PLACEHOLDER_KEY_32_BYTES_LONG_00";
    static string sIV = "PLACEHOLDER_IV__32_BYTES_LONG_00";
    /// <summary>
    /// Returns def when there is no entry for the encrypted key; otherwise it decrypts the stored
    /// value.
    /// </summary>
    public static string GetString( string key, string def )
    {
        string enc = Crypt.Encrypt( key );
        return PlayerPrefs.HasKey( enc ) ? Crypt.Decrypt( PlayerPrefs.GetString( enc ) ) : def;
    }
    
    public static string GetString( string key )
    {
        string enc = Crypt.Encrypt( key );
        return Crypt.Decrypt( PlayerPrefs.GetString( enc ) );
    }
    
    /// <summary>
    /// SetInt stores the number as an encrypted string, so it is read back with GetString and
    /// parsed. Int32.Parse throws FormatException when the decrypted text is not an integer.
    /// </summary>
    public static int GetInt( string key )
    {
        string enc = Crypt.Encrypt( key );
        string encInt = Crypt.Decrypt( PlayerPrefs.GetString( enc ) );
        
        return System.Int32.Parse( encInt );
    }
    
    public static int GetInt( string key, int def )
    {
        string enc = Crypt.Encrypt( key );
        return PlayerPrefs.HasKey( enc ) ? System.Int32.Parse( Crypt.Decrypt( PlayerPrefs.GetString( enc ) ) ) : def;
    }
    
    /// <summary>
    /// Returns the stored Base64 ciphertext without decrypting it, or an empty string when the
    /// entry is absent.
    /// </summary>
    public static string GetRaw( string key )
    {
        string enc = Crypt.Encrypt( key );
        return PlayerPrefs.HasKey( enc ) ? PlayerPrefs.GetString( enc ) : string.Empty ;
    }
    
    public static void SetString( string key, string val )
    {
        string enc = Crypt.Encrypt( key );
        string encVal = Crypt.Encrypt( val );
        
        PlayerPrefs.SetString( enc, encVal );
    }
    
    public static void SetInt( string key, int val )
    {
        string enc = Crypt.Encrypt( key );
        string encInt = Crypt.Encrypt( val.ToString() );
        
        PlayerPrefs.SetString( enc, encInt );
    }
    
    public static bool HasKey( string key )
    {
        string enc = Crypt.Encrypt( key );
        
        return PlayerPrefs.HasKey( enc );
    }
    
    /// <summary>
    /// Zero padding fills the last block up to 32 bytes. A 5-byte UTF-8 input such as "hello"
    /// becomes one 32-byte block and a 44-character Base64 string.
    /// </summary>
    public static string Encrypt(string prm_text_to_encrypt)
    {
        string sToEncrypt = prm_text_to_encrypt;
        RijndaelManaged myRijndael = new RijndaelManaged();
        myRijndael.Padding = PaddingMode.Zeros;
        myRijndael.Mode = CipherMode.CBC;
        myRijndael.KeySize = 256;
        myRijndael.BlockSize = 256;
        
        byte[] encrypted ;
        byte[] toEncryptArray;
        
        byte[] key = new byte[0];
        byte[] IV = new byte[0];
        
        key = System.Text.Encoding.UTF8.GetBytes( sKy );
        IV = System.Text.Encoding.UTF8.GetBytes( sIV );

        ICryptoTransform encryptor = myRijndael.CreateEncryptor( key, IV ) ;
        
        MemoryStream msEncrypt = new MemoryStream( ) ;
        CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write) ;
        
        toEncryptArray = System.Text.Encoding.UTF8.GetBytes( sToEncrypt ) ;
        
        csEncrypt.Write(toEncryptArray, 0, toEncryptArray.Length);
        // FlushFinalBlock pads and encrypts the last partial block; without it the final bytes
        // would never reach msEncrypt.
        csEncrypt.FlushFinalBlock();
        
        encrypted = msEncrypt.ToArray();
        
        return ( System.Convert.ToBase64String ( encrypted ) );
    }
    
    public static string Decrypt(string prm_text_to_decrypt)
    {
        string sEncrypted = prm_text_to_decrypt;
        
        RijndaelManaged myRijndael = new RijndaelManaged();
        myRijndael.Padding = PaddingMode.Zeros;
        myRijndael.Mode = CipherMode.CBC;
        myRijndael.KeySize = 256;
        myRijndael.BlockSize = 256;
        
        byte[] key = new byte[0];
        byte[] IV = new byte[0];
        
        key = System.Text.Encoding.UTF8.GetBytes( sKy );
        IV = System.Text.Encoding.UTF8.GetBytes( sIV );
        
        ICryptoTransform decryptor = myRijndael.CreateDecryptor( key, IV );
        
        byte[] sEncryptedArray = System.Convert.FromBase64String( sEncrypted );
        // CBC with zero padding never yields less ciphertext than plaintext, so a buffer the size
        // of the ciphertext holds the whole decrypted text plus its padding.
        byte[] fromEncryptArray = new byte[ sEncryptedArray.Length ];
        
        MemoryStream msDecrypt = new MemoryStream( sEncryptedArray ) ;
        CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read) ;
        
        csDecrypt.Read( fromEncryptArray, 0, fromEncryptArray.Length ) ;
        
        // new char[1] holds a single '\0', so TrimEnd strips the zero padding. In the "hello"
        // example the 32 decrypted bytes shrink back to 5 characters. NUL characters at the end of
        // the original text are removed as well.
        return System.Text.Encoding.UTF8.GetString(fromEncryptArray).TrimEnd( new char[1] ) ;
    }
}
