/*
 * Internal wrapper over a Revit parameter exposing its definition, document, storage type and
 * read-only flag. Getters return nullable numbers or a string; setters take int, double, string,
 * ElementId or a value string.
 */
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace PlPlacer.Revit.Parameters
{
    internal interface IParameterWrapper
    {
        TLOParameterDefinition Definition { get; }

        Document Document { get; }

        StorageType StorageType { get; }

        bool IsReadOnly { get; }

        int? AsInteger();

        double? AsDouble();

        string AsString();

        void Set(int value);

        void Set(double value);

        void Set(string value);

        void Set(ElementId value);

        void SetValueString(string valueString);
    }
}
