/*
 * Holds one connector's data for transfer and checks three of its fields as they are assigned.
 * Type must be one of two shape names, ConnectionType must be one of a fixed set of integer codes,
 * and Guid must be a parseable GUID string. An invalid value throws from its setter before the
 * field is written, so the old value stays. The constructor seeds a fresh GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    public class DTONodeConnectorData
    {
        /// <summary>
        /// Size dependends on type of connected object (DTONodeConnectorData)
        /// </summary>
        public string Type
        {
            get
            {
                // Null until the setter is first called, since the constructor assigns no
                // connector type.
                return _connectorType;
            }
            set
            {
                // Null, empty and whitespace-only values are rejected here first, so the Trim call
                // below cannot run on null.
                if (string.IsNullOrWhiteSpace(value)) throw new ArgumentNullException(nameof(Type));
                // The check trims and lowercases the value, but the string is stored exactly as
                // passed. So " Circular " is accepted and kept with its spaces and capital, and
                // readers comparing Type with the constants must normalize it themselves.
                if (!CONNECTOR_TYPES.Contains(value.Trim().ToLower())) throw new ArgumentOutOfRangeException(nameof(Type));

                _connectorType = value;
            }
        }

        /// <summary>
        /// Variable determines the dimensions of the connector
        /// </summary>
        public double? Diameter
        {
            get;set;
        }

        /// <summary>
        /// Variable determines the dimensions of the connector
        /// </summary>
        public double? Height
        {
            get; set;
        }

        /// <summary>
        /// Variable determines the dimensions of the connector
        /// </summary>
        public double? Width
        {
            get; set;
        }

        public int ConnectionType
        {            
            get
            {
                // Reads 0 until it is set, because the field defaults to 0, which is itself an
                // allowed code.
                return _connectionType;
            }
            set
            {
                // Membership is checked against the fixed list, so gaps such as 7, 12 or 17
                // through 27 throw, while int.MinValue and DUMMY_CONNECTION_TYPE pass.
                if (!SUPPORTED_CONNECTION_TYPES.Contains(value)) throw new ArgumentOutOfRangeException(nameof(ConnectionType));

                _connectionType = value;
            }
        }

        /// <summary>
        /// Flowpath determines the usage of the connector
        /// </summary>
        public string FlowpathType
        {
            get; set;
        }

        public string Guid
        {
            get { return _guid; }
            set
            {
                // Guid.TryParse returns false for null as well as for malformed text, so both
                // raise ArgumentOutOfRangeException. An accepted string is stored as given, not
                // reformatted.
                if (!System.Guid.TryParse(value, out Guid guid)) throw new ArgumentOutOfRangeException(nameof(Guid));
                _guid = value;
            }
        }

        public string Manufacturer
        {
            get; set;
        }

        public string ProductLine
        {
            get; set;
        }

        public string SystemType
        {
            get; set;
        }

        public DTONodeConnectorData()
        {
            // Seeding an id here means Guid is never null, because the setter accepts only
            // parseable strings.
            _guid = System.Guid.NewGuid().ToString();
        }

        public const int DUMMY_CONNECTION_TYPE = -1;

        public const string CIRCULAR_CONNECTOR_TYPE = "circular";
        public const string RECTANGULAR_CONNECTOR_TYPE = "rectangular";
        
        /// <summary>
        /// The entries are lowercase constants, matching the lowercased input that the Type setter
        /// compares against.
        /// </summary>
        private static readonly List<string> CONNECTOR_TYPES = new List<string>() { CIRCULAR_CONNECTOR_TYPE, RECTANGULAR_CONNECTOR_TYPE };
        private static readonly List<int> SUPPORTED_CONNECTION_TYPES = new List<int>() { int.MinValue, DUMMY_CONNECTION_TYPE, 0, 1, 2, 3, 4, 5, 6, 8, 9, 10, 11, 13, 14, 15, 16, 28, 29, 30, 31, 32 };

        private int _connectionType;
        private string _connectorType;
        private string _guid;
    }
}
