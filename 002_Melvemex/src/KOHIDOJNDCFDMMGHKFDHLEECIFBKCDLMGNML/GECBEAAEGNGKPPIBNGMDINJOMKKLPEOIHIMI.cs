using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>
    /// Base of the family element copiers: a copier reads elements of one kind from the source
    /// family of its context and rebuilds them in the target family. Subclasses say how one element
    /// is rebuilt; the base gives them the documents, one reusable transaction on the target, the
    /// shared id map and error list of the context, and the parameter copy that follows a rebuild.
    /// </summary>
    public abstract class GECBEAAEGNGKPPIBNGMDINJOMKKLPEOIHIMI<T> where T : Element
    {
        private readonly KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB context;
        private Transaction transaction;

        /// <summary>
        /// Source elements, read once per copier instance.
        /// </summary>
        protected IEnumerable<T> EHHLBCGJOHCAENNIHCJMGAEKOECPENDLBDGK;

        protected GECBEAAEGNGKPPIBNGMDINJOMKKLPEOIHIMI(KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB a)
        {
            context = a;
        }

        /// <summary>
        /// Copies every source element of this kind and returns the ones that were created.
        /// </summary>
        public abstract List<T> EBNADMCDLONFNPLCOOMFAEKKHOOCOKINOGOO();

        /// <summary>
        /// Copies one source element; null when it could not be created.
        /// </summary>
        public abstract T CPDAEPHOGNLBDKAKMFCMMNMPOIOAODMPDEGF(T a);

        /// <summary>
        /// The element already created for a source element, else a new copy of it (the sibling
        /// ElementCopierBase calls this GetMappedOrDefault).
        /// </summary>
        public T BDHPIJPBBNJMHJMJJAHIJBAKBJHLNBAKKLLK(T a)
        {
            T result = LADAFNEOFKJAHADBCAKOHABKBCCOELJBIEOE(a);
            if (result == null)
            {
                result = CPDAEPHOGNLBDKAKMFCMMNMPOIOAODMPDEGF(a);
            }
            return result;
        }

        protected virtual IEnumerable<T> CGNDKJEDMJCFLFMKCBBMBEJLONKEIKOHOJFA()
        {
            if (EHHLBCGJOHCAENNIHCJMGAEKOECPENDLBDGK == null)
            {
                EHHLBCGJOHCAENNIHCJMGAEKOECPENDLBDGK = JJHENNOBFBDEJNBJHGEIJDEADCGFMOIAEGEJ.DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<T>(HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH());
            }
            return EHHLBCGJOHCAENNIHCJMGAEKOECPENDLBDGK;
        }

        protected KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB INOPKEECJLEBJAOFOAALLGDDOOGLJCJJJJNG()
        {
            return context;
        }

        protected Document HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH()
        {
            return context.HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH();
        }

        protected Document JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ()
        {
            return context.JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ();
        }

        protected ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK.FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO()
        {
            return context.CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO();
        }

        protected NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN()
        {
            return context.IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN();
        }

        protected List<string> OLHJGANBPJFEDHLFONKCPDNGONIBBMNMHHLF()
        {
            return context.OLHJGANBPJFEDHLFONKCPDNGONIBBMNMHHLF();
        }

        /// <summary>
        /// The Revit application the documents are open in.
        /// </summary>
        protected Autodesk.Revit.ApplicationServices.Application Application
        {
            get { return JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().Application; }
        }

        /// <summary>
        /// Factory of the target family, so created elements land there and never in the source.
        /// </summary>
        protected Autodesk.Revit.Creation.FamilyItemFactory Create
        {
            get { return JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ().FamilyCreate; }
        }

        /// <summary>
        /// One transaction on the target per copier; it is started and ended once per element.
        /// </summary>
        protected Transaction PLJMMIHPDALMMMKICNDBPABJPMJLKBOBFNFJ()
        {
            if (transaction == null)
            {
                transaction = new Transaction(JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ(), GetType().Name);
            }
            return transaction;
        }

        /// <summary>
        /// The target element already mapped to a source element, or null.
        /// </summary>
        protected T LADAFNEOFKJAHADBCAKOHABKBCCOELJBIEOE(T a)
        {
            return IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN().GMKEDANDNOFLGBCDJALECIECHFOKOGKPMOFH(a) as T;
        }

        /// <summary>
        /// The name unchanged when no element of this kind in the target has it; otherwise the
        /// first free name with a full-width bracketed counter from 2, e.g. "Ref（2）". Ordinal,
        /// read fresh on each call. Same rule as the sibling ElementCopierBase.GetUniqueName.
        /// </summary>
        protected string DCDPDNLJEDNNMNPHCFEANGGEFEEEDPBFACEA(string a)
        {
            List<T> elements = new List<T>(JJHENNOBFBDEJNBJHGEIJDEADCGFMOIAEGEJ.DJDOEOKFNFNJHKONIBLEFIEEGMDHBHHEFFGK<T>(JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ()));
            if (!elements.Exists(item => string.Equals(item.Name, a, StringComparison.Ordinal)))
            {
                return a;
            }
            string result;
            int i = 2;
            do
            {
                result = string.Format(@"{0}（{1}）", a, i++);
            } while (elements.Exists(item => string.Equals(item.Name, result, StringComparison.Ordinal)));
            return result;
        }

        /// <summary>
        /// Copies parameter values of a source element onto its copy, matching by definition name
        /// (first match). Read-only targets and other storage types are skipped. Each value is set
        /// in its own transaction, so one failure is rolled back and logged and the rest go on.
        /// Element ids go through the id map; an id with no copy is written as the invalid id.
        /// Same rule as the sibling ElementCopierBase.CopyParameters.
        /// </summary>
        protected void PGGAFOCPJHLABBOAKOBJHNMJEOBADLALLBMI(T a, T b)
        {
            List<Parameter> targets = new List<Parameter>();
            foreach (Parameter item in b.Parameters)
            {
                targets.Add(item);
            }
            foreach (Parameter source in a.Parameters)
            {
                Parameter target = targets.Find(item => item.Definition.Name.Equals(source.Definition.Name));
                if (target == null || target.IsReadOnly || target.StorageType != source.StorageType)
                {
                    continue;
                }
                try
                {
                    PLJMMIHPDALMMMKICNDBPABJPMJLKBOBFNFJ().Start();
                    switch (source.StorageType)
                    {
                        case StorageType.Integer:
                            target.Set(source.AsInteger());
                            break;
                        case StorageType.Double:
                            target.Set(source.AsDouble());
                            break;
                        case StorageType.String:
                            target.Set(source.AsString());
                            break;
                        case StorageType.ElementId:
                            target.Set(IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN().DHAGCFJOOGHLKJDKGIDKJKBAAOCPCGPNOFED(source.AsElementId()) ?? ElementId.InvalidElementId);
                            break;
                    }
                    PLJMMIHPDALMMMKICNDBPABJPMJLKBOBFNFJ().Commit();
                }
                catch (Exception ex)
                {
                    PLJMMIHPDALMMMKICNDBPABJPMJLKBOBFNFJ().RollBack();
                    OLHJGANBPJFEDHLFONKCPDNGONIBBMNMHHLF().Add(ex.Message + " : " + source.Definition.Name);
                }
            }
        }
    }
}
