using System;

namespace BrarivoPlPlacer.DocumentationSystem
{
    /// <summary>The remote documentation window: shown once per check, brought to front when open.</summary>
    internal interface IDocumentation
    {
        bool WasShown { get; }

        void Close();

        void Configure(string productName, string productVersion);

        void Show(DateTime date);

        bool TryShowMessage(DateTime date);
    }
}
