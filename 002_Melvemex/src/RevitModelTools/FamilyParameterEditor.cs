using System;
using System.Collections.Generic;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public class FamilyParameterEditor
    {
        private Document familyDocument;
        /// <summary>
        /// The document must not be null. The constructor also passes the application to a shared
        /// helper before any editing starts.
        /// </summary>
        public FamilyParameterEditor(Document document)
        {
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(document, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10660));
            familyDocument = document;
            ParameterExistenceItem.InitializeRevitVersion(document.Application);
        }

        public ParameterExistenceItem GetParameterExistence(FamilyParameterDefinition parameterData)
        {
            EParameterExistence existence = EParameterExistence.Undefined;

            FamilyParameter parameter = parameterData.GetFamilyParameter(familyDocument.FamilyManager);

            if (parameter != null)
            {
                // The checks run in a fixed order: data type, then instance versus type, then
                // formula. Only the first mismatch is reported, so a parameter that differs in
                // several ways reports the data type.
                if (parameter.Definition.ParameterType != parameterData.GetParameterType())
                    existence = EParameterExistence.Differs_DataType;
                else if (parameter.IsInstance != parameterData.IsInstance())
                    existence = EParameterExistence.Differs_IsInstance;
                else if (parameter.IsDeterminedByFormula != parameterData.IsReadOnly())
                    existence = EParameterExistence.Differs_IsReadonly;
                else
                    existence = EParameterExistence.Exists;
            }
            else
            {
                // Nothing matched the first lookup, so a second lookup is tried. A hit here means
                // a parameter exists under other identification, or is a built-in one.
                parameter = parameterData.GetFamilyParameterByName(familyDocument.FamilyManager);

                if (parameter != null)
                {
                    if (DefinitionHelpers.IsBuiltInParameter(parameter.Definition))
                        existence = EParameterExistence.Differs_IsBuiltInParameter;
                    else if (parameter.IsInstance == parameterData.IsInstance())
                        existence = EParameterExistence.Differs_Identification;
                    else
                        existence = EParameterExistence.Differs_IsInstanceAndIdentification;
                }
                else
                    existence = EParameterExistence.DoesNotExist;
            }

            return ParameterExistenceItem.FromExistence(existence);
        }

        public void AddParameter(FamilyParameterDefinition parameterData)
        {
            ParameterExistenceItem existence = GetParameterExistence(parameterData);
            // Adding is allowed only when the result is the one tested below, or when the
            // parameter already exists. Any other difference fails here, so a mismatched parameter
            // is never created twice or silently kept.
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(existence.IsMissing() || existence.Is(EParameterExistence.Exists));
            // When the parameter already exists, nothing is created, so calling this again has no
            // effect.
            if (existence.IsMissing())
            {
                parameterData.AddFamilyParameter(familyDocument);
            }
        }

        public object GetParameterValue(FamilyParameterDefinition parameterData)
        {
            object value = null;

            FamilyParameter parameter = parameterData.GetFamilyParameter(familyDocument.FamilyManager);

            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246912));
            // Reading needs a typed storage. The switch below has no case for None, so it would
            // return null.
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(parameter.StorageType == StorageType.None);

            switch(parameter.StorageType)
            {
                case StorageType.String:
                    // Values are read from the family's current type only. Other types may hold
                    // different values.
                    value = familyDocument.FamilyManager.CurrentType.AsString(parameter);
                    break;

                case StorageType.Double:
                    value = familyDocument.FamilyManager.CurrentType.AsDouble(parameter);
                    break;

                case StorageType.Integer:
                    value = familyDocument.FamilyManager.CurrentType.AsInteger(parameter);
                    break;

                case StorageType.ElementId:
                    value = familyDocument.FamilyManager.CurrentType.AsElementId(parameter);
                    break;
            }

            return value;
        }

        public void SetParameterValues(List<FamilyParameterDefinition> parameterCreationData, NewTransaction transaction)
        {
            // This keeps the caller's current type so it can be put back after every type has been
            // written.
            FamilyType currentType = familyDocument.FamilyManager.CurrentType; // save type

            foreach (FamilyType familyType in familyDocument.FamilyManager.Types)
            {
                // Each family type gets its own pass through the transaction helper, and the
                // current type is switched inside it, because type values are written only to
                // whichever type is current.
                Utilities.TransactionHelper.Execute(familyDocument, transaction, delegate
                {
                    familyDocument.FamilyManager.CurrentType = familyType;
                    parameterCreationData.ForEach(delegate (FamilyParameterDefinition item)
                    {
                        SetParameterValue(item);
                    });
                });
            }

            // This restores the type that was current on entry. If a pass above throws, this line
            // is not reached, and the family stays on the last type visited.
            Utilities.TransactionHelper.Execute(familyDocument, transaction, delegate
            {
                familyDocument.FamilyManager.CurrentType = currentType;
            });

        }

        public void SetParameterValue(FamilyParameterDefinition parameterData)
        {
            // Nothing is written when there is no value and no formula flag, so a null value
            // leaves the current one untouched.
            if (parameterData.GetDefaultValue() != null || parameterData.IsReadOnly())
            {
                FamilyParameter parameter = parameterData.GetFamilyParameter(familyDocument.FamilyManager);

                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246912));
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(parameter.StorageType == StorageType.None);

                if (parameterData.GetDefaultValue() != null)
                {
                    switch (parameter.StorageType)
                    {
                        case StorageType.String:
                            // For text parameters with the formula flag set, the value is placed
                            // into a formatted formula, not stored as plain text.
                            if (parameterData.IsReadOnly())
                            {
                                string formula = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16560), parameterData.GetDefaultValue());
                                familyDocument.FamilyManager.SetFormula(parameter, formula);
                            }
                            else
                                familyDocument.FamilyManager.Set(parameter, parameterData.GetDefaultValue().ToString());
                            break;

                        case StorageType.Double:
                            double? doubleValue;
                            // A double value is taken as is. A non-empty string is parsed with
                            // double.Parse under the current culture, so separators follow the
                            // user's locale. An empty string or any other type gives null, which
                            // the guard below rejects.
                            if (parameterData.GetDefaultValue() is double)
                                doubleValue = (double)parameterData.GetDefaultValue();
                            else if (parameterData.GetDefaultValue() is string && !string.IsNullOrEmpty(parameterData.GetDefaultValue() as string))
                                doubleValue = double.Parse(parameterData.GetDefaultValue() as string);
                            else
                                doubleValue = null;
                            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(doubleValue, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246946));
                            familyDocument.FamilyManager.Set(parameter, doubleValue.Value);
                            break;

                        case StorageType.Integer:
                            int? intValue;
                            // A bool is stored as 0 or 1, so yes/no parameters can be fed true and
                            // false. A non-empty string is parsed with int.Parse, which throws on
                            // text that is not a number.
                            if (parameterData.GetDefaultValue() is int)
                                intValue = (int)parameterData.GetDefaultValue();
                            else if (parameterData.GetDefaultValue() is bool)
                                intValue = Convert.ToInt32(parameterData.GetDefaultValue());
                            else if (parameterData.GetDefaultValue() is string && !string.IsNullOrEmpty(parameterData.GetDefaultValue() as string))
                                intValue = int.Parse(parameterData.GetDefaultValue() as string);
                            else
                                intValue = null;
                            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(intValue, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246962));
                            familyDocument.FamilyManager.Set(parameter, intValue.Value);
                            break;

                        case StorageType.ElementId:
                            // Element id parameters take only an ElementId value. Any other type
                            // fails this check before Set is called.
                            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(parameterData.GetDefaultValue() is ElementId);
                            familyDocument.FamilyManager.Set(parameter, parameterData.GetDefaultValue() as ElementId);
                            break;

                    }
                }
                else if (parameterData.GetDefaultValue() == null && parameterData.IsReadOnly() && parameter.StorageType == StorageType.String)
                {
                    familyDocument.FamilyManager.SetFormula(parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246978));
                }
            }
        }


        /// <summary>
        /// This mirrors the branches of SetParameterValue, but judges the value held in
        /// parameterData, not what is stored in the family.
        /// </summary>
        public bool HasParameterValue(FamilyParameterDefinition parameterData)
        {
            bool hasValue = false;

            if (parameterData.GetDefaultValue() != null || parameterData.IsReadOnly())
            {
                FamilyParameter parameter = parameterData.GetFamilyParameter(familyDocument.FamilyManager);

                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(parameter, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(246912));
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(parameter.StorageType == StorageType.None);

                if (parameterData.GetDefaultValue() != null)
                {
                    switch (parameter.StorageType)
                    {
                        case StorageType.String:
                            // Text counts as set only when it is a non-empty string. A non-string
                            // value here gives false.
                            hasValue = !string.IsNullOrEmpty(parameterData.GetDefaultValue() as string);
                            break;

                        case StorageType.Double:
                            double? doubleValue;
                            if (parameterData.GetDefaultValue() is double)
                                doubleValue = (double)parameterData.GetDefaultValue();
                            else if (parameterData.GetDefaultValue() is string && !string.IsNullOrEmpty(parameterData.GetDefaultValue() as string))
                                doubleValue = double.Parse(parameterData.GetDefaultValue() as string);
                            else
                                doubleValue = null;
                            // Zero counts as unset. For example 0.0 or "0" gives false, while 2.5
                            // or "2.5" gives true. Strings are parsed as in SetParameterValue, so
                            // bad text throws.
                            hasValue = doubleValue != null && doubleValue.Value != (double)0;
                            break;

                        case StorageType.Integer:
                            int? intValue;
                            if (parameterData.GetDefaultValue() is int)
                                intValue = (int)parameterData.GetDefaultValue();
                            else if (parameterData.GetDefaultValue() is bool)
                                intValue = Convert.ToInt32(parameterData.GetDefaultValue());
                            else if (parameterData.GetDefaultValue() is string && !string.IsNullOrEmpty(parameterData.GetDefaultValue() as string))
                                intValue = int.Parse(parameterData.GetDefaultValue() as string);
                            else
                                intValue = null;
                            // Zero counts as unset, so false, which becomes 0, also reports no
                            // value.
                            hasValue = intValue != null && intValue.Value != 0;
                            break;

                        case StorageType.ElementId:
                            ElementId elementId = parameterData.GetDefaultValue() as ElementId;
                            // InvalidElementId counts as unset, the same as null.
                            hasValue = elementId != null && elementId != ElementId.InvalidElementId;
                            break;

                    }
                }
                else if (parameterData.GetDefaultValue() == null && parameterData.IsReadOnly() && parameter.StorageType == StorageType.String)
                {
                    hasValue = true;
                }
            }


            return hasValue;
        }


        public void RemoveParameter(FamilyParameterDefinition parameterData, ParameterExistenceItem existence)
        {
            FamilyParameter parameter = null;

            // The existence result chooses which lookup to use, so the parameter removed matches
            // the one GetParameterExistence found. If neither lookup finds it, nothing is removed.
            if (existence.DiffersInIdentification())
                parameter = parameterData.GetFamilyParameterByName(familyDocument.FamilyManager);
            else
                parameter = parameterData.GetFamilyParameter(familyDocument.FamilyManager);

            if (parameter != null)
                familyDocument.FamilyManager.RemoveParameter(parameter);
        }

    }

}
