/// <summary>
/// Numbers the eight interface languages in the order Language's arrays use.
/// </summary>
public enum language_code
{
    ENGLISH = 0,
    JAPANESE = 1,
    FRANCE = 2,
    GERMAN = 3,
    CHINESE = 4,
    KOREAN = 5,
    ESPANOL = 6,
    RUSSIAN = 7,
}
