// Stand-in for the ADO COM library (ADODB), which has no COM server here: a recordset held in
// memory, with the members that the product calls.
using System;
using System.Collections.Generic;

namespace ADODB
{
    public enum DataTypeEnum
    {
        adVariant = 12
    }

    public class Field
    {
        private readonly Recordset _recordset;
        private readonly int _index;

        internal Field(Recordset recordset, string name, int index)
        {
            _recordset = recordset;
            Name = name;
            _index = index;
        }

        public string Name { get; private set; }

        public object Value
        {
            get { return _recordset.Current[_index]; }
            set { _recordset.Current[_index] = value; }
        }
    }

    public class Fields
    {
        private readonly Recordset _recordset;
        private readonly List<Field> _fields = new List<Field>();

        internal Fields(Recordset recordset)
        {
            _recordset = recordset;
        }

        public int Count
        {
            get { return _fields.Count; }
        }

        /// <summary>
        /// A field by its name (a string) or its position (an integer).
        /// </summary>
        public Field this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    Field field = _fields.Find(f => string.Equals(f.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                    if (field == null)
                    {
                        throw new IndexOutOfRangeException("Item cannot be found in the collection: " + Index);
                    }
                    return field;
                }
                return _fields[Convert.ToInt32(Index)];
            }
        }

        public void Append(string Name, DataTypeEnum Type)
        {
            // This stub ignores Type and stores any object, whereas ADO creates the field with
            // that type.
            _fields.Add(new Field(_recordset, Name, _fields.Count));
        }
    }

    public class Recordset
    {
        private readonly List<object[]> _records = new List<object[]>();
        private int _position;

        public Recordset()
        {
            Fields = new Fields(this);
        }

        public Fields Fields { get; private set; }

        public int RecordCount
        {
            get { return _records.Count; }
        }

        public bool EOF
        {
            get { return _position >= _records.Count; }
        }

        internal object[] Current
        {
            get
            {
                if (EOF)
                {
                    throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                }
                return _records[_position];
            }
        }

        public void Open()
        {
            _position = 0;
        }

        public void AddNew()
        {
            _records.Add(new object[Fields.Count]);
            _position = _records.Count - 1;
        }

        /// <summary>
        /// Empty, because Value writes straight into the row; in ADO, Update saves the current
        /// record's pending changes.
        /// </summary>
        public void Update()
        {
        }

        public void MoveFirst()
        {
            _position = 0;
        }

        public void MoveNext()
        {
            // At EOF this stub does nothing, whereas ADO raises an error.
            if (!EOF)
            {
                _position++;
            }
        }
    }
}
