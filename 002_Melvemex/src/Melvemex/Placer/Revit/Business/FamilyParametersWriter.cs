/*
 * Writes values and lookup tables into a Revit family document through parameter handles.
 * ApplyParametersContent is the entry point: it checks that every handle belongs to one document,
 * imports each lookup table as a family size table, and then writes each value by its Guid key.
 * For each value, the parameter definition's column placement decides whether it is set directly
 * or as a formula. Direct values are checked against the parameter's storage type, and doubles are
 * converted to Revit internal units. Material parameters can take a colour name, which resolves to
 * an existing material or to a new copy of a base material.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using Autodesk.Revit.DB;
using Guard = ArgumentGuards.Guard;
using Protection;
using Melvemex.Autorouting.TL;
using Melvemex.MepSchema.Enums;
using Melvemex.RevitAPI.Platform;
using UnitConverter = BrarivoPlPlacer.CoreExtensions.RevitUnitConverter;

namespace Melvemex.Placer.Revit.Business
{
    /// <summary>
    /// Holds no state besides the file provider, so one instance can serve several documents, but
    /// each call changes the given family document in place.
    /// </summary>
    class FamilyParametersWriter
    {
        /// <summary>
        /// Supplies the file path each lookup table is written to before Revit imports it.
        /// </summary>
        readonly LookupTableStorage.IFileProvider _fileProvider;
        public FamilyParametersWriter
        (
            LookupTableStorage.IFileProvider fileProvider
        )
        {
            // Fails at construction rather than at the first table import.
            Guard.NotNull(fileProvider, StringTable.Get(223830));
            _fileProvider = fileProvider;
        }

        /// <summary>
        /// Sends the value either to a typed direct set or to SetFormula, depending on the
        /// definition's column placement.
        /// </summary>
        public void SetParameterValue(FamilyParameterAccess.ParameterHandle parameter, object value)
        {
            Guard.NotNull(parameter, StringTable.Get(225472));
            var definition = parameter.GetDefinition();
            // A definition with no placement cannot be written either way, so it is rejected
            // before anything is set.
            if (definition.RevitColumn == ParameterValueColumnPlacement.Undefined)
            {
                throw new ArgumentException(string.Format(StringTable.Get(224200), StringTable.Get(9900)));
            }

            // A Formula-placed parameter that cannot take a formula is set directly instead, so
            // the value must then match the storage type, not be a formula string.
            if (definition.RevitColumn == ParameterValueColumnPlacement.Value || !parameter.CanSetFormula())
            {
                SetParameterValue(definition.UnitType, parameter, value);
            }
            else if (definition.RevitColumn == ParameterValueColumnPlacement.Formula)
            {
                // The cast requires value to be a string; any other type throws
                // InvalidCastException here.
                parameter.SetFormula((string) value);
            }
        }
        public void ApplyParametersContent
        (
            IReadOnlyDictionary<Guid, FamilyParameterAccess.ParameterHandle> parameters,
            TLOParametersContent                                            content
        )
        {
            // Handles from different documents give a count above one, and an empty dictionary
            // gives zero, so both are rejected before any change is made.
            if (parameters.Values.Select(p => p.GetDocument()).Distinct().Count() != 1)
            {
                throw new ArgumentException(StringTable.Get(225510));
            }

            var document = parameters.Values.Select(p => p.GetDocument()).First();

            // Tables are imported before any value is set, so the family's size tables exist by
            // the time parameters and formulas are written.
            ImportLookupTables(document, content.LookupTables);
            SetParameterValues(parameters, content.ParametersValues);
        }
        /// <summary>
        /// Walks the values, not the handles: handles with no value are left untouched, and a value
        /// whose Guid has no handle stops the loop, leaving the earlier values already written.
        /// </summary>
        void SetParameterValues(
            IReadOnlyDictionary<Guid, FamilyParameterAccess.ParameterHandle> parameters,
            IReadOnlyDictionary<Guid, object>                                values)
        {
            Guard.NotNull(parameters, StringTable.Get(225608));
            Guard.NotNull(values, StringTable.Get(225648));
            foreach (var pair in values)
            {
                if (!parameters.TryGetValue(pair.Key, out var parameter))
                {
                    throw new Exception(string.Format(StringTable.Get(225682), pair.Key));
                }

                SetParameterValue(parameter, pair.Value);
            }
        }

        void SetParameterValue(
            Melvemex.MepSchema.Enums.UnitType      unitType,
            FamilyParameterAccess.ParameterHandle   parameter,
            object                                  value
        )
        {
            // Recasts the definition's parameter type to Revit's ParameterType, which the unit
            // conversion and the material branch use.
            var parameterType = (ParameterType)parameter.GetDefinition().ParameterType;
            switch (parameter.GetStorageType())
            {
                case StorageType.Integer:
                    // Accepts a boxed int or long; a long outside the Int32 range makes
                    // Convert.ToInt32 throw OverflowException.
                    if (!(value is int || value is long))
                    {
                        throw new ArgumentException(string.Format(
                                                                  StringTable.Get(225798), value,
                                                                  StringTable.Get(224352),
                                                                  parameter.GetDefinition()
                                                                    .Name));
                    }

                    var intValue = Convert.ToInt32(value);
                    parameter.Set(intValue);
                    break;
                case StorageType.Double:
                    // Only a boxed double passes; an int meant for a length, for example, is
                    // rejected rather than widened.
                    if (!(value is double))
                    {
                        throw new ArgumentException(string.Format(StringTable.Get(225914),
                                                                  value,
                                                                  StringTable.Get(17356),
                                                                  parameter.GetDefinition()
                                                                   .Name));
                    }

                    // The incoming number is in the unit given by unitType and is converted to
                    // Revit internal units for this parameter type before it is stored.
                    var internalValue = UnitConverter.ToInternalUnits((double) value, unitType, parameterType);
                    parameter.Set(internalValue);
                    break;
                case StorageType.String:
                    if (!(value is string))
                    {
                        throw new ArgumentException(string.Format(StringTable.Get(226018),
                                                                  value,
                                                                  StringTable.Get(17316),
                                                                  parameter.GetDefinition()
                                                                   .Name));
                    }

                    parameter.Set((string)value);
                    break;
                case StorageType.ElementId:
                    // An ElementId is assigned as is, whatever the parameter type.
                    if (value is ElementId elementId)
                    {
                        parameter.Set(elementId);
                    }
                    else if (parameterType == ParameterType.Material)
                    {
                        // For material parameters a string is read as a colour name and resolved
                        // through SetMaterial.
                        if (value is string colorName)
                        {
                            SetMaterial(parameter, colorName);
                        }
                        else
                        {
                            throw new ArgumentException(string.Format(
                                                                      StringTable.Get(226122),
                                                                      value,
                                                                      StringTable.Get(226234),
                                                                      parameter.GetDefinition()
                                                                       .Name));
                        }
                    }
                    else
                    {
                        // Any other value is used as a raw integer id; the unboxing cast needs a
                        // boxed int and throws InvalidCastException for other types.
                        Debug.Assert(value is int, StringTable.Get(226256));
                        var id = new ElementId((int)value);
                        parameter.Set(id);
                    }
                    break;
                case StorageType.None:
                    // A parameter with no storage only trips a debug assertion, and the value is
                    // not written.
                    Debug.Assert(false,
                                 string.Format(
                                               StringTable.Get(226304),
                                               StorageType.None,
                                               parameter.GetDefinition().Name));
                    break;
            }
        }

        void ImportLookupTables(
            Document                      document,
            IReadOnlyList<TLOLookupTable> lookupTables)
        {
            // Each table is written to disk and then imported in turn, so a failed import leaves
            // the earlier tables already in the family.
            foreach (var lookupTable in lookupTables)
            {
                var file = WriteLookupTableFile(lookupTable);
                ImportSizeTable(document, file);
            }
        }

        FileInfo WriteLookupTableFile(TLOLookupTable lookupTable)
        {
            var fileName = lookupTable.Name;
            // The extension is added only when the name does not already end with it, compared
            // case-insensitively, so a name that already has it in any case is left as is.
            if (string.Compare(Path.GetExtension(lookupTable.Name), StringTable.Get(226390), StringComparison.OrdinalIgnoreCase) != 0)
            {
                fileName += StringTable.Get(226390);
            }

            var file = _fileProvider.GetFile(fileName);
            Debug.Assert(file.Directory.Exists);

            // Overwrites any file already at that path with the table content.
            File.WriteAllText(file.FullName, lookupTable.Content);

            return file;
        }

        void ImportSizeTable(Document document, FileInfo file)
        {
            // Checks the file written just before, so a missing file is reported with its path and
            // not as an import error.
            if (!file.Exists)
            {
                throw new ArgumentException(string.Format(StringTable.Get(10772), file.FullName));
            }

            var manager = GetSizeTableManager(document);
            var errorInfo = new FamilySizeTableErrorInfo();

            if (!manager.ImportSizeTable(document, file.FullName, errorInfo))
            {
                // The error type filled in by Revit during the import is put into the message.
                throw new Exception(string.Format(StringTable.Get(10970), errorInfo.FamilySizeTableErrorType));
            }

            // Revit names the imported table after the file name without its extension, so a file
            // named "Sizes" plus the extension should be found as "Sizes".
            Debug.Assert(manager.GetSizeTable(file.Name.Substring(0, file.Name.Length - file.Extension.Length)) != null);
        }

        FamilySizeTableManager GetSizeTableManager(Document document)
        {
            // The manager is tied to the family that owns the document, and a family without one
            // gets a new manager before it is fetched again.
            var manager = FamilySizeTableManager.GetFamilySizeTableManager(document, document.OwnerFamily.Id);

            if (manager == null)
            {
                FamilySizeTableManager.CreateFamilySizeTableManager(document, document.OwnerFamily.Id);
                manager = FamilySizeTableManager.GetFamilySizeTableManager(document, document.OwnerFamily.Id);
            }

            return manager;
        }

        void SetMaterial(
            FamilyParameterAccess.ParameterHandle parameter,
            string colorName
        )
        {
            // The material name is built from the colour name, so the same colour reuses the
            // material made for it the first time.
            string materialName = string.Format(StringTable.Get(226402), colorName);
            var materials = new FilteredElementCollector(parameter.GetDocument())
                            .OfClass(typeof(Material))
                            .ToElements()
                            .Cast<Material>()
                            .ToList();
            var existingMaterial = materials.FirstOrDefault(mat => mat.Name == materialName);

            if (existingMaterial == null)
            {
                string designMaterialName = StringTable.Get(9922);

                // The base material must already exist in the document; its copy inherits every
                // setting except the colour.
                var designMaterial = materials.FirstOrDefault(mat => mat.Name == designMaterialName);

                if (designMaterial != null)
                {
                    var newMaterial = designMaterial.Duplicate(materialName);
                    var color = ParseColor(colorName);
                    // Setting the colour goes through an IMaterial implementation loaded for the
                    // running application, not through the Material object directly.
                    IMaterial materialExtensionImplementation = Melvemex.MiriNor.Shared.Revit.BL.Platform.PlatformClassLoader<IMaterial>.LoadImplementor(parameter.GetDocument().Application);
                    materialExtensionImplementation.SetColor(newMaterial, color);
                    parameter.Set(newMaterial.Id);
                }
                else
                {
                    // With no base material there is nothing to copy, so the call fails and the
                    // parameter is not set.
                    throw new Exception(string.Format(StringTable.Get(226424), 
                        materialName));
                }
            }
            else
            {
                parameter.Set(existingMaterial.Id);
            }
        }

        Color ParseColor(string colorName)
        {
            var separators = new[]
                    {
                        ' ',
                        '-'
                    };
            // RemoveEmptyEntries drops the empty parts left by adjacent separators; "c 255-0  12"
            // splits into "c", "255", "0", "12".
            var parts = colorName.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                // The first part is skipped and the next three become red, green and blue, so the
                // example gives Color(255, 0, 12).
                var color = new Color(Convert.ToByte(parts[1]),
                                  Convert.ToByte(parts[2]),
                                  Convert.ToByte(parts[3]));
                return color;
            }
            catch (Exception exception)
            {
                // Fewer than four parts or a number outside 0 to 255 is rethrown with the colour
                // name, and the original exception is kept as the inner exception.
                throw new Exception(string.Format(StringTable.Get(9940), colorName), exception);
            }
        }
    }
}
