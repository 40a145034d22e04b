/// <summary>
/// FTP Encryption Enum
/// </summary>
public enum ftp_encryption
{
    /// <summary>None Encryption</summary>
    ENCRYPTION_NONE = 0,
    /// <summary>Explict Encryption</summary>
    ENCRYPTION_EXPLICIT = 1,
}
