/*
 * Lets any type supply its own title and description strings.
 */
using Foundation;
using _ = Foundation._;

public interface IDescribable
{
    string GetTitle();
    string GetDescription();
}
