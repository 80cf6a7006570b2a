/*
 * Names the host operating system as an integer enum, with Unknown as zero.
 */
using Foundation;
using _ = Foundation._;

public enum Platform : int
{
    Unknown = 0,
    Windows = 1,
    Mac = 2,
    Linux = 3,
}
