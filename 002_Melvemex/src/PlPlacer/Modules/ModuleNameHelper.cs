/*
 * Maps section names to module values and display names: GetModule matches a section name
 * case-insensitively, and both GetModuleName overloads read display text from one fixed table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvemex.PlPlacer.Shared.Enums;

namespace PlPlacer.Modules
{
    public static class ModuleNameHelper
    {
        /// <summary>
        /// Holds entries for only the three real modules; ModuleEnum.None has no entry.
        /// </summary>
        private static readonly Dictionary<ModuleEnum, string> ModuleNames = new Dictionary<ModuleEnum, string> {
            { ModuleEnum.Piping, "Piping" },
            { ModuleEnum.Sewage,   "Sewage" },
            { ModuleEnum.Ventilation, "Ventilation" },
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ModuleEnum GetModule(string sectionName)
        {
            // Null or empty input returns None before ToLower is called.
            if (string.IsNullOrEmpty(sectionName)) return ModuleEnum.None;
            // Lowercasing makes matching case-insensitive, so "LosOverlop" gives Sewage.
            switch (sectionName.ToLower())
            {
                case "losoverlop": return ModuleEnum.Sewage;
                case "hwloverlop": return ModuleEnum.Piping;
                case "ventilationsection": return ModuleEnum.Ventilation;
                default: return ModuleEnum.None;
            }
        }

        /// <summary>
        /// An unrecognized name resolves to None, which the table lacks, so the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleName(string sectionName) =>
        ModuleNames[ GetModule(sectionName)];

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetModuleName(ModuleEnum module) =>
        ModuleNames[module];
    }
}
