using Foundation;
using _ = Foundation._;
