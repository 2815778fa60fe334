using System;


namespace JetBrains.Annotations
{
    /// <summary>
    /// Tells the analyzer which value of an asserted argument lets execution continue.
    /// </summary>
    internal enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }

    [Flags]
    internal enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// Value 6, so it always includes ModifyExistingContent.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    [Flags]
    internal enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Value 7: access, assign and fixed-signature instantiation.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    internal enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Same value as Itself.
        /// </summary>
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
