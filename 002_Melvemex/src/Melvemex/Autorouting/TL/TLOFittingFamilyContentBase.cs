using System;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// An obbject of this class represents the content base definition of a <see cref="TLOFittingFamilyDefinition"/> instance.
    /// </summary>
    [Serializable]
    public abstract class TLOFittingFamilyContentBase : TLOFamilyContentBase
    {
        /// <summary>
        /// This private field backs ParametersContent; Newtonsoft.Json fills it through the
        /// property's private setter.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TLOParametersContent parameterContent;

        /// <summary>
        /// Initializes an instance of <see cref="TLOFittingFamilyContentBase"/>.
        /// </summary>
        /// <param name="parametersContent">The dynamically/statically feed parameters of the element.</param>
        /// <param name="familyDefinition">The definition of the fitting family content.</param>
        protected TLOFittingFamilyContentBase(TLOParametersContent parametersContent, TLOFittingFamilyDefinition familyDefinition) : base(familyDefinition)
        {
            // The definition goes to the base class and is exposed there as FamilyDefinition. Only
            // the parameter content is stored here, and it may be null because nothing checks it.
            this.ParametersContent = parametersContent;
        }

        /// <summary>
        /// Provides access to the definition of the necessary information (<see cref="TLOFittingFamilyDefinition"/>) of the construction of a component instance (described by this definition).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Please use <see cref="GetFittingFamilyDefinition"/> instead, if you want to obtain a <see cref="TLOFittingFamilyDefinition"/>, which is cast to avoid additional <c>casts</c>.
        /// It is guaranteed to return a <see cref="TLOFittingFamilyDefinition"/>.
        /// </para>
        /// </remarks>
        /// <returns>An object of <see cref="TLOFittingFamilyDefinition"/> holding all necessary information.</returns>
        public abstract TLOFittingFamilyDefinition GetFittingFamilyDefinition();

        /// <summary>
        /// Retrieves the <see cref="TLOParametersContent"/> of all parametrically defined parameters, i.e.
        /// those parameters with calculation rules based on other parameter values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOParametersContent ParametersContent
        {
            get
            {
                return this.parameterContent;
            }

            // The setter is private so the content is fixed after construction, except when
            // Newtonsoft.Json sets it during deserialization.
            private set
            {
                this.parameterContent = value;
            }
        }
    }
}
