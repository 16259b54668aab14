namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// States how a method's result depends on its arguments, for code analysis
    /// (for example "source:null =&gt; halt").
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContractAnnotationAttribute"/> class.
        /// </summary>
        public ContractAnnotationAttribute(string contract)
        {
            this.Contract = contract;
        }

        /// <summary>The contract text.</summary>
        public string Contract { get; }
    }

    /// <summary>
    /// Names the members of a class that are knowingly left unimplemented.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NotImplementedGuardAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotImplementedGuardAttribute"/> class.
        /// </summary>
        public NotImplementedGuardAttribute(string[] memberNames)
        {
            this.MemberNames = memberNames;
        }

        /// <summary>The names of the members left unimplemented.</summary>
        public string[] MemberNames { get; }
    }
}
