/*
 * Saves and loads arbitrary serializable objects to disk with BinaryFormatter, and encrypts or
 * decrypts strings with a password. The document, library and cache helpers all pass through Load
 * and Save. The cache helpers first place the name under Unity's temporary cache folder. Load and
 * Save both install VersionDeserializationBinder, which maps every stored type name onto the
 * running assembly. EncryptString and DecryptString derive the key and IV the same way, so text
 * only decrypts with the password that encrypted it.
 */
using System.IO;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// バイナリセーブ＆ロード
/// </summary>
[Serializable]
public class GameFile
{
	/// <summary>
	/// Returns null when File.Open throws for any reason, such as a missing file. Exceptions from
	/// Deserialize are not caught and reach the caller, who must cast the returned object.
	/// </summary>
	public static object Load(string filepath)
	{
		Stream stream;
		try {
			stream = File.Open(filepath, FileMode.Open);
		}
		catch (System.Exception e) {
			return null;
		}
		BinaryFormatter bf = new BinaryFormatter ();
		// Without this binder, a stored type name would be looked up with the assembly name
		// written at save time.
		bf.Binder = new GameFile.VersionDeserializationBinder();
		object res = bf.Deserialize (stream);
		stream.Close ();
		return res;
	}

	/// <summary>
	/// FileMode.Create truncates an existing file or creates a new one, so each save fully replaces
	/// the previous contents. saveData and everything it references must be serializable.
	/// </summary>
	public static void Save(string filepath, object saveData)
	{
		Stream stream = File.Open(filepath, FileMode.Create);
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new GameFile.VersionDeserializationBinder();
		bf.Serialize (stream, saveData);
		stream.Close ();
	}


	////
	//// document
	////
    public static object LoadDoc(string filepath)
	{
		return GameFile.Load (filepath);
	}

    public static void SaveDoc(string filepath, object saveData)
	{
		GameFile.Save (filepath, saveData);
	}


	////
	//// library
	////
    public static object LoadLib(string filepath)
	{
		return GameFile.Load (filepath);
	}

    public static void SaveLib(string filepath, object saveData)
	{
		GameFile.Save (filepath, saveData);
	}

	////
	//// cache
	////
    public static string makeFilePathCache(string filename)
	{
		// For example, "mdata3.data" becomes that name inside Application.temporaryCachePath, so
		// callers pass a bare file name rather than a full path.
		return Path.Combine (Application.temporaryCachePath, filename);
	}
	
    public static object LoadCache(string filepath)
	{
		return GameFile.Load (makeFilePathCache(filepath));
	}
	
    public static void SaveCache(string filepath, object saveData)
	{
		GameFile.Save (makeFilePathCache(filepath), saveData);
	}

    /// <summary>
    /// Uses RijndaelManaged's defaults: a 256-bit key, a 128-bit block, CBC mode and PKCS7 padding.
    /// For example, a 5-byte UTF-8 input pads to 16 bytes, which encode to 24 Base64 characters.
    /// </summary>
    public static string EncryptString(string sourceString, string password)
    {
        RijndaelManaged rijndael = new RijndaelManaged();

        GenerateKeyFromPassword(password, rijndael);

        var sourceBytes = Encoding.UTF8.GetBytes(sourceString);

        var transform = rijndael.CreateEncryptor();
        var destinationBytes = transform.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
        transform.Dispose();

        return Convert.ToBase64String(destinationBytes);
    }

    /// <summary>
    /// Invalid Base64 throws FormatException. A wrong password usually fails while padding is
    /// removed, with a CryptographicException.
    /// </summary>
    public static string DecryptString(string sourceString, string password)
    {
        RijndaelManaged rijndael = new RijndaelManaged();

        GenerateKeyFromPassword(password, rijndael);

        var sourceBytes = Convert.FromBase64String(sourceString);

        var transform = rijndael.CreateDecryptor();
        var destinationBytes = transform.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
        transform.Dispose();

        return Encoding.UTF8.GetString(destinationBytes);
    }

    /// <summary>
    /// Runs PBKDF2 over the fixed salt with 1000 iterations. The key takes the first KeySize/8
    /// bytes, 32 by default, and the IV the next BlockSize/8, 16 by default. Key must be read
    /// before IV so that both encrypt and decrypt get the same split.
    /// </summary>
    private static void GenerateKeyFromPassword(string password, RijndaelManaged rijndael)
    {
        var salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        var rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, salt);
        rfc2898DeriveBytes.IterationCount = 1000;

        rijndael.Key = rfc2898DeriveBytes.GetBytes(rijndael.KeySize / 8);
        rijndael.IV = rfc2898DeriveBytes.GetBytes(rijndael.BlockSize / 8);
    }

    [Serializable]
    public class VersionDeserializationBinder : SerializationBinder
    {
        /// <summary>
        /// Returning null leaves the formatter to its default lookup. That happens when either name
        /// is empty, or when Type.GetType finds no such type in the executing assembly.
        /// </summary>
        public override Type BindToType( string assemblyName, string typeName )
        {
            if ( !string.IsNullOrEmpty( assemblyName ) && !string.IsNullOrEmpty( typeName ) )
            {
                Type typeToDeserialize = null;

                // For each assemblyName/typeName that you want to deserialize to
                // a different type, set typeToDeserialize to the desired type.
                assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

                typeToDeserialize = Type.GetType( System.String.Format( "{0}, {1}",                     
                    typeName, assemblyName ));

                // The following line of code returns the type.
                return typeToDeserialize;
            }

            return null;
        }
    }
	
}
