/// <summary>
/// Holds sixteen integer codes as static readonly fields rather than const. ErrorCode01 through
/// ErrorCode14 run consecutively from 210 to 223, ErrorCode15 is -1 and ErrorCode16 is 5. Error's
/// static constructor uses all sixteen as keys of its message table.
/// </summary>
internal class ErrorCodes
{
    public static readonly int ErrorCode01 = 210;

    public static readonly int ErrorCode02 = 211;

    public static readonly int ErrorCode03 = 212;

    public static readonly int ErrorCode04 = 213;

    public static readonly int ErrorCode05 = 214;
    
    public static readonly int ErrorCode06 = 215;        
    
    public static readonly int ErrorCode07 = 216;

    public static readonly int ErrorCode08 = 217;

    public static readonly int ErrorCode09 = 218;

    public static readonly int ErrorCode10 = 219;

    public static readonly int ErrorCode11 = 220;

    public static readonly int ErrorCode12 = 221;
    
    public static readonly int ErrorCode13 = 222;

    public static readonly int ErrorCode14 = 223;

    public static readonly int ErrorCode15 = -1;

    public static readonly int ErrorCode16 = 5;
}
