namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The scope of a search.</summary>
    public enum RfcSearchScope
    {
        /// <summary>baseObject (0).</summary>
        baseObject = 0,
        /// <summary>baseObject (0).</summary>
        BaseObject = 0,
        /// <summary>singleLevel (1).</summary>
        singleLevel = 1,
        /// <summary>singleLevel (1).</summary>
        SingleLevel = 1,
        /// <summary>wholeSubtree (2).</summary>
        subtree = 2,
        /// <summary>wholeSubtree (2).</summary>
        WholeSubtree = 2
    }
}
