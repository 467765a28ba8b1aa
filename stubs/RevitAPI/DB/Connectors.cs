// Plain stand-in for the Revit API (Revit can't be had here): MEP connectors and their sets.
// ConnectTo/DisconnectFrom link both sides; AllRefs holds the connectors linked to this one.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum ConnectorType
    {
        Invalid = 0,
        End = 1,
        Curve = 2,
        Physical = End | Curve,
        Reference = 4,
        Logical = 8,
        BlendPhysical = 64,
        AllModes = 16777215
    }

    public enum ConnectorProfileType
    {
        Invalid = -1,
        Round = 0,
        Rectangular = 1,
        Oval = 2
    }

    public enum Domain
    {
        DomainUndefined = 0,
        DomainHvac = 1,
        DomainElectrical = 2,
        DomainPiping = 3,
        DomainCableTrayConduit = 4
    }

    public class Connector
    {
        private readonly ConnectorSet allRefs = new ConnectorSet();

        public int Id { get; set; }
        public Element Owner { get; set; }
        public ConnectorManager ConnectorManager { get; set; }
        public ConnectorType ConnectorType { get; set; } = ConnectorType.End;
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public Domain Domain { get; set; } = Domain.DomainPiping;
        public Autodesk.Revit.DB.Plumbing.PipeSystemType PipeSystemType { get; set; } = Autodesk.Revit.DB.Plumbing.PipeSystemType.UndefinedSystemType;
        public XYZ Origin { get; set; } = XYZ.Zero;
        public Transform CoordinateSystem { get; set; } = Transform.Identity;
        public double Radius { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public ConnectorSet AllRefs => allRefs;
        public bool IsConnected => !allRefs.IsEmpty;

        public bool IsConnectedTo(Connector connector) => allRefs.Contains(connector);

        public void ConnectTo(Connector connector)
        {
            allRefs.Insert(connector);
            connector.allRefs.Insert(this);
        }

        public void DisconnectFrom(Connector connector)
        {
            allRefs.Erase(connector);
            connector.allRefs.Erase(this);
        }
    }

    public class ConnectorSet : IEnumerable
    {
        private readonly List<Connector> items = new List<Connector>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;

        public bool Insert(Connector item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public int Erase(Connector item) => items.Remove(item) ? 1 : 0;
        public bool Contains(Connector item) => items.Contains(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        /// <summary>Iterates over the connectors the set holds now; changes made while iterating don't disturb it.</summary>
        public ConnectorSetIterator ForwardIterator() => new ConnectorSetIterator(new List<Connector>(items));
    }

    public class ConnectorSetIterator
    {
        private readonly IEnumerator<Connector> items;

        internal ConnectorSetIterator(List<Connector> items)
        {
            this.items = items.GetEnumerator();
        }

        public object Current => items.Current;

        public bool MoveNext() => items.MoveNext();
    }

    public class ConnectorManager
    {
        public ConnectorManager(Element owner)
        {
            Owner = owner;
        }

        public Element Owner { get; }
        public ConnectorSet Connectors { get; } = new ConnectorSet();
    }

    public class MEPModel
    {
        public ConnectorManager ConnectorManager { get; set; }
    }
}
