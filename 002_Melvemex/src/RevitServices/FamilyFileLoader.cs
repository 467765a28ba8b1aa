using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RevitServices
{
    /// <summary>
    /// Makes sure a family from a file is present in the document and finds its types by name.
    /// Family-file info and symbol ids are cached across calls.
    /// </summary>
    public class FamilyFileLoader : IFamilyFileLoader
    {
        public FamilyFileLoader(Document a)
        {
            m_document = a;
        }

        /// <summary>
        /// a is the family file path, b an optional type name used for the file info, c the type
        /// name checked first, and d whether loading is allowed. The method returns null on any
        /// failure.
        /// </summary>
        public bool? EnsureFamilyLoaded(string a, string b, string c, bool d)
        {
            bool? result = null;
            FamilyFileInfo? familyInfo = GetFamilyFileInfo(a, b);
            if (!familyInfo.HasValue)
            {
                CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(GetType().Namespace, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10192), a, b));
                return null;
            }
            try
            {
                TransactionHelpers.RevitTransaction transaction = TransactionHelpers.RevitTransaction.Create(m_document);
                try
                {
                    transaction.Start(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10264));
                    // The lookups pass false, so they may be answered from the per-document symbol
                    // cache rather than by querying the document.
                    if (FindFamilySymbol(familyInfo.Value.Category, familyInfo.Value.Name, c, false) == null)
                    {
                        if (FindFamilySymbol(familyInfo.Value.Category, familyInfo.Value.Name, familyInfo.Value.TypeName, false) != null)
                        {
                            result = true;
                        }
                        else if (d)
                        {
                            // LoadFamily runs a second time only when the first call returns
                            // false. If both calls fail, the transaction is rolled back and the
                            // method returns null.
                            if (!m_document.LoadFamily(a) && !m_document.LoadFamily(a))
                            {
                                CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(GetType().Namespace, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10300), a, familyInfo.Value.TypeName));
                                transaction.RollBack();
                                return null;
                            }
                            else if (FindFamilySymbol(familyInfo.Value.Category, familyInfo.Value.Name, familyInfo.Value.TypeName, false) == null)
                            {
                                CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(GetType().Namespace, string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10426), a, familyInfo.Value.TypeName));
                                transaction.RollBack();
                                return null;
                            }
                            else
                            {
                                // false means the family had to be loaded here. true means its
                                // default type was already in the project. The result stays null
                                // when type c is already present, or when nothing was found and d
                                // does not allow a load.
                                result = false;
                            }
                        }
                    }
                    // This runs on every path that reaches it, including the one where nothing was
                    // loaded, so an unchanged project still goes through the commit call.
                    if (transaction.Commit() != TransactionStatus.Committed)
                    {
                        CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(GetType().Namespace, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10570));
                        return null;
                    }
                }
                catch (Exception e1)
                {
                    if (transaction != null)
                    {
                        transaction.RollBack();
                    }
                    ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), e1);
                }
            }
            catch (Exception e2)
            {
                ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), e2);
            }
            return result;
        }

        /// <summary>
        /// Throws if b is empty or whitespace. Other exceptions are logged and null is returned.
        /// </summary>
        public FamilySymbol FindFamilySymbol(BuiltInCategory a, string b, string c, bool d = false)
        {
            String strFamilyName = b;
            String strFamilyTypeName = c;
            if (String.IsNullOrWhiteSpace(strFamilyName))
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10630));
            }
            FamilySymbol symbol = null;
            try
            {
                // Cache keys are upper-cased with the invariant culture, and family names are
                // compared ordinal ignore-case. "Door" and "DOOR" therefore share one cache entry.
                String strKey = strFamilyName.ToUpperInvariant();
                // When d is true, only the entry for this type name is dropped. The lookup below
                // then misses, and the whole family is re-queried and re-cached.
                if (d)
                {
                    // 캐시에서 정보 제거
                    RemoveCachedSymbol(strKey, strFamilyTypeName);
                }

                // 캐시에서 정보 가져오기
                symbol = GetCachedSymbol(strKey, strFamilyTypeName);
                if (symbol == null)
                {
                    FilteredElementCollector clt = new FilteredElementCollector(m_document);
                    // The category filter is applied only for a real category. -1 means "any
                    // category".
                    if ((int)a != -1)
                    {
                        var catagoryFilter = new ElementCategoryFilter(a);
                        clt.WherePasses(catagoryFilter);
                    }

                    var familyFilter = new ElementClassFilter(typeof(FamilySymbol));
                    clt.WherePasses(familyFilter);

                    List<FamilySymbol> result = (clt.Where(element => ((FamilySymbol)element).Family.Name.Equals(strFamilyName, StringComparison.OrdinalIgnoreCase)).Cast<FamilySymbol>()).ToList();
                    symbol = result.FirstOrDefault();
                    // With no type name, the first symbol of the family is returned. Otherwise
                    // only an ignore-case name match is returned, or null if none matches.
                    if (!string.IsNullOrEmpty(strFamilyTypeName))
                    {
                        symbol = result.Where(candidate => ((Element)candidate).Name.Equals(strFamilyTypeName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    }

                    // 캐시에 넣기
                    SetCachedSymbols(strKey, result);
                }
            }
            catch (Exception e1)
            {
                ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), e1);
            }

            return symbol;
        }

        private FamilyFileInfo? GetFamilyFileInfo(string familyPath, string typeName)
        {
            Document doc = null;
            try
            {
                // The cache is keyed by the exact path string and the type name asked for, so a
                // later call for the same path and type name gets what the first call resolved.
                string cacheKey = familyPath + "|" + typeName;
                if (s_familyFileInfos.ContainsKey(cacheKey))
                {
                    return s_familyFileInfos[cacheKey];
                }

                doc = m_document.Application.OpenDocumentFile(familyPath);
                if (doc == null)
                {
                    return null;
                }

                // -1 marks "no category". FindFamilySymbol then skips the
                // category filter for it.
                BuiltInCategory catagory = (BuiltInCategory)(-1);
                if (doc.OwnerFamily.Category != null)
                {
                    catagory = (BuiltInCategory)doc.OwnerFamily.Category.Id.IntegerValue;

                }
                else
                {
                    var cat = doc.OwnerFamily.FamilyCategory;
                    if (cat != null)
                    {
                        catagory = (BuiltInCategory)cat.Id.IntegerValue;
                    }
                }
                String strFamilyName = Path.GetFileNameWithoutExtension(familyPath);
                string strFamilyTypeName;
                if (!string.IsNullOrEmpty(typeName))
                {
                    strFamilyTypeName = typeName;
                }
                else if (doc.FamilyManager.CurrentType == null && string.IsNullOrWhiteSpace(typeName))
                {
                    strFamilyTypeName = strFamilyName;
                }
                else
                {
                    strFamilyTypeName = doc.FamilyManager.CurrentType.Name;
                }
                // The family file is closed without saving. Info is cached only if the close
                // succeeds.
                bool bCloseRes = doc.Close(false);
                // Clearing doc here stops the finally block from closing the document a second
                // time.
                doc = null;
                if (bCloseRes)
                {
                    FamilyFileInfo ret;
                    ret.Category = catagory;
                    ret.TypeName = strFamilyTypeName;
                    ret.Name = strFamilyName;
                    s_familyFileInfos.Add(cacheKey, ret);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e1)
            {
                ExceptionManagement.ExceptionPolicies.HandleException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4526), e1);
                return null;
            }
            finally
            {
                if (doc != null)
                {
                    // This only runs when an exception was thrown after opening and before the
                    // normal close, so the family document is not left open.
                    doc.Close(false);
                }
            }
        }

        private FamilySymbol GetCachedSymbol(string familyKey, string typeName)
        {
            String _strFamilyTypeName = typeName;
            FamilySymbol fmy = null;
            if (!s_symbolCache.ContainsKey(m_document))
            {
                s_symbolCache[m_document] = new Dictionary<String, List<SymbolCacheInfo>>();
            }

            if (s_symbolCache[m_document].ContainsKey(familyKey))
            {
                ElementId id;
                if (!string.IsNullOrEmpty(_strFamilyTypeName))
                {
                    id = s_symbolCache[m_document][familyKey].Where(cacheInfo => cacheInfo.Name.Equals(_strFamilyTypeName, StringComparison.OrdinalIgnoreCase)).Select(cacheInfo => cacheInfo.Id).FirstOrDefault();
                }
                else
                {
                    id = s_symbolCache[m_document][familyKey].FirstOrDefault().Id;
                }
                // With no match, FirstOrDefault yields a default SymbolCacheInfo whose Id is null,
                // so an empty or non-matching list skips the document lookup.
                if (null != id)
                {
                    fmy = m_document.GetElement(id) as FamilySymbol;
                    // This drops a cached id whose element now has a different name, for example
                    // after a rename. The cached entry itself is not removed.
                    if (fmy != null && !fmy.Name.Equals(_strFamilyTypeName, StringComparison.OrdinalIgnoreCase))
                    {
                        fmy = null;
                    }
                }
            }
            return fmy;
        }



        /// <summary>
        /// This assumes GetCachedSymbol has already created the dictionary for m_document. Every
        /// cached family is replaced by the full symbol list, not just the requested type.
        /// </summary>
        private void SetCachedSymbols(string familyKey, List<FamilySymbol> symbols)
        {
            s_symbolCache[m_document][familyKey] = symbols.Select(symbol => new SymbolCacheInfo() { Id = ((Element)symbol).Id, Name = ((Element)symbol).Name }).ToList();
        }

        private void RemoveCachedSymbol(string familyKey, string typeName)
        {
            string _strFamilyTypeName = typeName;

            if (!s_symbolCache.ContainsKey(m_document))
            {
                return;
            }

            List<SymbolCacheInfo> cacheInfos;
            if (!s_symbolCache[m_document].TryGetValue(familyKey, out cacheInfos))
            {
                return;
            }

            // A default struct with a null Id means no entry matched, so nothing is removed.
            var removeCacheInfo = cacheInfos.Where(c => c.Name.Equals(_strFamilyTypeName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (null != removeCacheInfo.Id)
            {
                cacheInfos.Remove(removeCacheInfo);
            }
        }

        private struct FamilyFileInfo
        {
            public BuiltInCategory Category;
            public String Name;
            public String TypeName;
        }

        private struct SymbolCacheInfo
        {
            public ElementId Id;
            public string Name;
        }

        /// <summary>
        /// Both caches are static and shared by every instance. The symbol cache is partitioned by
        /// Document, so ids are only resolved against the document they came from.
        /// </summary>
        private static readonly Dictionary<string, FamilyFileInfo> s_familyFileInfos;
        private static readonly Dictionary<Document, Dictionary<string, List<SymbolCacheInfo>>> s_symbolCache;
        private Document m_document;
        static FamilyFileLoader()
        {
            s_familyFileInfos = new Dictionary<string, FamilyFileInfo>();
            s_symbolCache = new Dictionary<Document, Dictionary<string, List<SymbolCacheInfo>>>();
        }
    }
}
