/*
 * Defines a typed DataSet of four tables, each a TypedTableBase whose InitClass builds its columns
 * and each paired with a DataRow subclass whose properties read and write those columns.
 * Constructing dbFRED runs its InitClass, which creates the drug, nursing, patient and med tables
 * and adds them to Tables in that order. A table's NewRow goes through its NewRowFromBuilder
 * override, so the rows it makes are its typed rows, and each row caches its table to reach the
 * column fields. Every typed getter goes through GetValue and throws on DBNull, so callers should
 * fill columns first, for example with Utils.FillDBNull, or check IsNull.
 */
namespace FredServices
{
    using System;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// Typed DataSet over the dispensing database's FoxPro tables drug, nursing, patient and med,
    /// written in the style of the designer-generated code. Each table holds the columns the
    /// managers select; a Fill with "select *" adds the table's other columns.
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class dbFRED : DataSet
    {
        /// <summary>
        /// Set once by InitClass and never replaced. They are the same objects added to Tables, so
        /// the typed properties and Tables lookups by name reach one table.
        /// </summary>
        private drugDataTable tabledrug;
        private nursingDataTable tablenursing;
        private patientDataTable tablepatient;
        private medDataTable tablemed;

        /// <summary>
        /// InitClass runs between BeginInit and EndInit, so the DataSet is marked as initializing
        /// while the tables are created and added.
        /// </summary>
        public dbFRED()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Hidden from the Properties window, and the designer serializes the table's content
        /// rather than the property. All four table properties carry the same pair of attributes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public drugDataTable drug
        {
            get { return this.tabledrug; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public nursingDataTable nursing
        {
            get { return this.tablenursing; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public patientDataTable patient
        {
            get { return this.tablepatient; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public medDataTable med
        {
            get { return this.tablemed; }
        }

        /// <summary>
        /// The value of a typed column; DBNull throws StrongTypingException, as generated rows do.
        /// </summary>
        internal static object GetValue(DataRow row, DataColumn column)
        {
            // Checks IsNull before reading through the row's column indexer. For a drug row whose
            // dname is DBNull, reading dname throws StrongTypingException with a message that
            // names column 'dname' and table 'drug'.
            if (row.IsNull(column))
            {
                throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column.ColumnName, row.Table.TableName));
            }
            // Returns the stored value boxed. Each typed getter unboxes it with a cast that must
            // match the column's DataType, which is why decimal columns have decimal properties
            // and not int.
            return row[column];
        }

        private void InitClass()
        {
            this.DataSetName = "dbFRED";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dbFRED.xsd";
            this.EnforceConstraints = true;
            // The add order fixes the Tables indexes: 0 is drug, 1 nursing, 2 patient and 3 med.
            this.tabledrug = new drugDataTable();
            base.Tables.Add(this.tabledrug);
            this.tablenursing = new nursingDataTable();
            base.Tables.Add(this.tablenursing);
            this.tablepatient = new patientDataTable();
            base.Tables.Add(this.tablepatient);
            this.tablemed = new medDataTable();
            base.Tables.Add(this.tablemed);
        }

        public partial class drugDataTable : TypedTableBase<drugRow>
        {
            /// <summary>
            /// Filled by InitClass. drugRow reads and writes through these DataColumn objects, not
            /// through column names.
            /// </summary>
            private DataColumn columndcode;
            private DataColumn columndname;
            private DataColumn columndformabb;
            private DataColumn columndstrength;
            private DataColumn columndgenname;

            /// <summary>
            /// TableName is set before the columns are built, so Tables["drug"] finds the table
            /// once dbFRED adds it.
            /// </summary>
            public drugDataTable()
            {
                this.TableName = "drug";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// drugRow uses these accessors. They return null until InitClass has run, and the
            /// constructor always runs it.
            /// </summary>
            public DataColumn dcodeColumn { get { return this.columndcode; } }
            public DataColumn dnameColumn { get { return this.columndname; } }
            public DataColumn dformabbColumn { get { return this.columndformabb; } }
            public DataColumn dstrengthColumn { get { return this.columndstrength; } }
            public DataColumn dgennameColumn { get { return this.columndgenname; } }

            /// <summary>
            /// The same as Rows.Count, hidden from the Properties window.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the row at that position. An index outside 0 to Count - 1 throws from Rows.
            /// </summary>
            public drugRow this[int index]
            {
                get { return (drugRow)this.Rows[index]; }
            }

            /// <summary>
            /// DataRowCollection.Add throws for a row that already belongs to this table or to
            /// another one, so pass a fresh row from NewdrugRow.
            /// </summary>
            public void AdddrugRow(drugRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// NewRow calls NewRowFromBuilder, so the cast always succeeds. The row is detached and
            /// every column is DBNull until set, so its getters throw until then.
            /// </summary>
            public drugRow NewdrugRow()
            {
                return (drugRow)this.NewRow();
            }

            private void InitClass()
            {
                // All five columns with fields are strings. A value read from fixed-width storage
                // may keep trailing spaces unless Utils.TrimDataTable or TrimDataRow has run.
                this.columndcode = new DataColumn("dcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndcode);
                this.columndname = new DataColumn("dname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndname);
                this.columndformabb = new DataColumn("dformabb", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndformabb);
                this.columndstrength = new DataColumn("dstrength", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndstrength);
                this.columndgenname = new DataColumn("dgenname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columndgenname);
                // dschedule gets no field, accessor or drugRow property. Read it by name as
                // row["dschedule"], which returns DBNull instead of throwing when it is empty.
                base.Columns.Add(new DataColumn("dschedule", typeof(string), null, MappingType.Element));
            }

            /// <summary>
            /// Makes every row this table creates a drugRow, which the casts in the indexer and in
            /// NewdrugRow rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new drugRow(builder);
            }

            /// <summary>
            /// Reports drugRow as this table's row type, matching NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(drugRow);
            }
        }

        public partial class nursingDataTable : TypedTableBase<nursingRow>
        {
            /// <summary>
            /// Seven detail columns and eight time slot columns, each held here so nursingRow can
            /// reach it by DataColumn.
            /// </summary>
            private DataColumn columnncode;
            private DataColumn columnnname;
            private DataColumn columnnaddress;
            private DataColumn columnnsuburb;
            private DataColumn columnnpcode;
            private DataColumn columnnphone;
            private DataColumn columnnfax;
            private DataColumn columnntimeslot1;
            private DataColumn columnntimeslot2;
            private DataColumn columnntimeslot3;
            private DataColumn columnntimeslot4;
            private DataColumn columnntimeslot5;
            private DataColumn columnntimeslot6;
            private DataColumn columnntimeslot7;
            private DataColumn columnntimeslot8;

            public nursingDataTable()
            {
                // As with drug, the name "nursing" is set before InitClass builds the columns.
                this.TableName = "nursing";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn ncodeColumn { get { return this.columnncode; } }
            public DataColumn nnameColumn { get { return this.columnnname; } }
            public DataColumn naddressColumn { get { return this.columnnaddress; } }
            public DataColumn nsuburbColumn { get { return this.columnnsuburb; } }
            public DataColumn npcodeColumn { get { return this.columnnpcode; } }
            public DataColumn nphoneColumn { get { return this.columnnphone; } }
            public DataColumn nfaxColumn { get { return this.columnnfax; } }
            public DataColumn ntimeslot1Column { get { return this.columnntimeslot1; } }
            public DataColumn ntimeslot2Column { get { return this.columnntimeslot2; } }
            public DataColumn ntimeslot3Column { get { return this.columnntimeslot3; } }
            public DataColumn ntimeslot4Column { get { return this.columnntimeslot4; } }
            public DataColumn ntimeslot5Column { get { return this.columnntimeslot5; } }
            public DataColumn ntimeslot6Column { get { return this.columnntimeslot6; } }
            public DataColumn ntimeslot7Column { get { return this.columnntimeslot7; } }
            public DataColumn ntimeslot8Column { get { return this.columnntimeslot8; } }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts like the drug indexer. It is valid only because NewRowFromBuilder makes every
            /// row a nursingRow.
            /// </summary>
            public nursingRow this[int index]
            {
                get { return (nursingRow)this.Rows[index]; }
            }

            /// <summary>
            /// Like AdddrugRow, this accepts only a row that is not yet in any table.
            /// </summary>
            public void AddnursingRow(nursingRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Every column of the new row starts as DBNull, npcode included, so npcode must be set
            /// before its getter is read.
            /// </summary>
            public nursingRow NewnursingRow()
            {
                return (nursingRow)this.NewRow();
            }

            private void InitClass()
            {
                this.columnncode = new DataColumn("ncode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnncode);
                this.columnnname = new DataColumn("nname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnname);
                this.columnnaddress = new DataColumn("naddress", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnaddress);
                this.columnnsuburb = new DataColumn("nsuburb", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnsuburb);
                // npcode is the only decimal among the nursing columns, and nursingRow.npcode
                // unboxes it as decimal.
                this.columnnpcode = new DataColumn("npcode", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnnpcode);
                this.columnnphone = new DataColumn("nphone", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnphone);
                this.columnnfax = new DataColumn("nfax", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnfax);
                // The eight slots are built in order 1 to 8, each with a matching field and
                // accessor. Each is a string and keeps any padding the database returns.
                this.columnntimeslot1 = new DataColumn("ntimeslot1", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot1);
                this.columnntimeslot2 = new DataColumn("ntimeslot2", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot2);
                this.columnntimeslot3 = new DataColumn("ntimeslot3", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot3);
                this.columnntimeslot4 = new DataColumn("ntimeslot4", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot4);
                this.columnntimeslot5 = new DataColumn("ntimeslot5", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot5);
                this.columnntimeslot6 = new DataColumn("ntimeslot6", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot6);
                this.columnntimeslot7 = new DataColumn("ntimeslot7", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot7);
                this.columnntimeslot8 = new DataColumn("ntimeslot8", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnntimeslot8);
                // nendate has no field or typed property. Utils.EmptyDate in this column marks an
                // active facility, and Utils.ToDT and FillDBNull produce that same value for an
                // empty date.
                base.Columns.Add(new DataColumn("nendate", typeof(System.DateTime), null, MappingType.Element));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new nursingRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(nursingRow);
            }
        }

        public partial class patientDataTable : TypedTableBase<patientRow>
        {
            /// <summary>
            /// Ten patient columns. pnumber and pbirthdate are the only ones that are not strings.
            /// </summary>
            private DataColumn columnpnumber;
            private DataColumn columnpsurname;
            private DataColumn columnpfirstname;
            private DataColumn columnptitle;
            private DataColumn columnpsex;
            private DataColumn columnpstatus;
            private DataColumn columnpbirthdate;
            private DataColumn columnpnursecode;
            private DataColumn columnpaddress;
            private DataColumn columnproomno;

            public patientDataTable()
            {
                this.TableName = "patient";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn pnumberColumn { get { return this.columnpnumber; } }
            public DataColumn psurnameColumn { get { return this.columnpsurname; } }
            public DataColumn pfirstnameColumn { get { return this.columnpfirstname; } }
            public DataColumn ptitleColumn { get { return this.columnptitle; } }
            public DataColumn psexColumn { get { return this.columnpsex; } }
            public DataColumn pstatusColumn { get { return this.columnpstatus; } }
            public DataColumn pbirthdateColumn { get { return this.columnpbirthdate; } }
            public DataColumn pnursecodeColumn { get { return this.columnpnursecode; } }
            public DataColumn paddressColumn { get { return this.columnpaddress; } }
            public DataColumn proomnoColumn { get { return this.columnproomno; } }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts to patientRow, which is valid because this table's NewRowFromBuilder builds
            /// only that type.
            /// </summary>
            public patientRow this[int index]
            {
                get { return (patientRow)this.Rows[index]; }
            }

            public void AddpatientRow(patientRow row)
            {
                this.Rows.Add(row);
            }

            public patientRow NewpatientRow()
            {
                return (patientRow)this.NewRow();
            }

            private void InitClass()
            {
                // pnumber is decimal, so the patient number reaches callers as a decimal. The
                // notes on Utils.GetOptionIntValue describe the next number as max(pnumber) + 1.
                this.columnpnumber = new DataColumn("pnumber", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnpnumber);
                this.columnpsurname = new DataColumn("psurname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpsurname);
                this.columnpfirstname = new DataColumn("pfirstname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpfirstname);
                this.columnptitle = new DataColumn("ptitle", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnptitle);
                this.columnpsex = new DataColumn("psex", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpsex);
                this.columnpstatus = new DataColumn("pstatus", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpstatus);
                // A DateTime column. A row passed through Utils.FillDBNull reads Utils.EmptyDate
                // here instead of throwing.
                this.columnpbirthdate = new DataColumn("pbirthdate", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnpbirthdate);
                this.columnpnursecode = new DataColumn("pnursecode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpnursecode);
                this.columnpaddress = new DataColumn("paddress", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpaddress);
                this.columnproomno = new DataColumn("proomno", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnproomno);
            }

            /// <summary>
            /// Makes rows of this table patientRow objects, so the casts in the indexer and in
            /// NewpatientRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new patientRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(patientRow);
            }
        }

        public partial class medDataTable : TypedTableBase<medRow>
        {
            /// <summary>
            /// Twenty-one med columns, each read and written through medRow.
            /// </summary>
            private DataColumn columnmpnumber;
            private DataColumn columnmrefno;
            private DataColumn columnmstatus;
            private DataColumn columnmstartdate;
            private DataColumn columnmenddate;
            private DataColumn columnmfrequency;
            private DataColumn columnmdosedays;
            private DataColumn columnmsdrugcode;
            private DataColumn columnmsdrugname;
            private DataColumn columnmsaltname;
            private DataColumn columnmssigs;
            /// <summary>
            /// The eight dose amount fields, mbeforeb to matnight, follow the same order as the
            /// eight Doses slots of hdMedication.
            /// </summary>
            private DataColumn columnmbeforeb;
            private DataColumn columnmafterb;
            private DataColumn columnmbeforel;
            private DataColumn columnmafterl;
            private DataColumn columnmbefored;
            private DataColumn columnmafterd;
            private DataColumn columnmbedtime;
            private DataColumn columnmatnight;
            private DataColumn columnmpaktray;
            private DataColumn columnmdescrptn;

            public medDataTable()
            {
                this.TableName = "med";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn mpnumberColumn { get { return this.columnmpnumber; } }
            public DataColumn mrefnoColumn { get { return this.columnmrefno; } }
            public DataColumn mstatusColumn { get { return this.columnmstatus; } }
            public DataColumn mstartdateColumn { get { return this.columnmstartdate; } }
            public DataColumn menddateColumn { get { return this.columnmenddate; } }
            public DataColumn mfrequencyColumn { get { return this.columnmfrequency; } }
            public DataColumn mdosedaysColumn { get { return this.columnmdosedays; } }
            public DataColumn msdrugcodeColumn { get { return this.columnmsdrugcode; } }
            public DataColumn msdrugnameColumn { get { return this.columnmsdrugname; } }
            public DataColumn msaltnameColumn { get { return this.columnmsaltname; } }
            public DataColumn mssigsColumn { get { return this.columnmssigs; } }
            public DataColumn mbeforebColumn { get { return this.columnmbeforeb; } }
            public DataColumn mafterbColumn { get { return this.columnmafterb; } }
            public DataColumn mbeforelColumn { get { return this.columnmbeforel; } }
            public DataColumn mafterlColumn { get { return this.columnmafterl; } }
            public DataColumn mbeforedColumn { get { return this.columnmbefored; } }
            public DataColumn mafterdColumn { get { return this.columnmafterd; } }
            public DataColumn mbedtimeColumn { get { return this.columnmbedtime; } }
            public DataColumn matnightColumn { get { return this.columnmatnight; } }
            public DataColumn mpaktrayColumn { get { return this.columnmpaktray; } }
            public DataColumn mdescrptnColumn { get { return this.columnmdescrptn; } }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts to medRow, which is valid because NewRowFromBuilder below builds only that
            /// type.
            /// </summary>
            public medRow this[int index]
            {
                get { return (medRow)this.Rows[index]; }
            }

            public void AddmedRow(medRow row)
            {
                this.Rows.Add(row);
            }

            public medRow NewmedRow()
            {
                return (medRow)this.NewRow();
            }

            private void InitClass()
            {
                // mpnumber and mrefno are decimal, so their getters return decimal and any int use
                // needs a conversion.
                this.columnmpnumber = new DataColumn("mpnumber", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmpnumber);
                this.columnmrefno = new DataColumn("mrefno", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmrefno);
                this.columnmstatus = new DataColumn("mstatus", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmstatus);
                // Start and end dates are DateTime columns. Utils.FillDBNull gives an unset one
                // Utils.EmptyDate, so the getter then returns it instead of throwing.
                this.columnmstartdate = new DataColumn("mstartdate", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnmstartdate);
                this.columnmenddate = new DataColumn("menddate", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnmenddate);
                this.columnmfrequency = new DataColumn("mfrequency", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmfrequency);
                this.columnmdosedays = new DataColumn("mdosedays", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmdosedays);
                this.columnmsdrugcode = new DataColumn("msdrugcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmsdrugcode);
                this.columnmsdrugname = new DataColumn("msdrugname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmsdrugname);
                this.columnmsaltname = new DataColumn("msaltname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmsaltname);
                this.columnmssigs = new DataColumn("mssigs", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmssigs);
                // Each dose amount column is decimal, so a fractional amount such as 0.5 is held
                // exactly and FillDBNull fills an unset one with 0.
                this.columnmbeforeb = new DataColumn("mbeforeb", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmbeforeb);
                this.columnmafterb = new DataColumn("mafterb", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmafterb);
                this.columnmbeforel = new DataColumn("mbeforel", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmbeforel);
                this.columnmafterl = new DataColumn("mafterl", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmafterl);
                this.columnmbefored = new DataColumn("mbefored", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmbefored);
                this.columnmafterd = new DataColumn("mafterd", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmafterd);
                this.columnmbedtime = new DataColumn("mbedtime", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmbedtime);
                this.columnmatnight = new DataColumn("matnight", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmatnight);
                // mpaktray is decimal as well, but it is not one of the eight dose columns.
                this.columnmpaktray = new DataColumn("mpaktray", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnmpaktray);
                this.columnmdescrptn = new DataColumn("mdescrptn", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnmdescrptn);
            }

            /// <summary>
            /// Builds medRow objects for this table, which the constructor of medRow relies on for
            /// its cast.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new medRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(medRow);
            }
        }

        public partial class drugRow : DataRow
        {
            private drugDataTable tabledrug;

            /// <summary>
            /// Only drugDataTable's NewRowFromBuilder calls this, so the cast of Table always
            /// succeeds. The table is cached so each property reaches its DataColumn without
            /// another cast.
            /// </summary>
            internal drugRow(DataRowBuilder rb) : base(rb)
            {
                this.tabledrug = (drugDataTable)this.Table;
            }

            public string dcode
            {
                // Goes through GetValue, so a DBNull dcode throws StrongTypingException. The
                // setter writes straight to the row with no check.
                get { return (string)dbFRED.GetValue(this, this.tabledrug.dcodeColumn); }
                set { this[this.tabledrug.dcodeColumn] = value; }
            }

            public string dname
            {
                get { return (string)dbFRED.GetValue(this, this.tabledrug.dnameColumn); }
                set { this[this.tabledrug.dnameColumn] = value; }
            }

            public string dformabb
            {
                get { return (string)dbFRED.GetValue(this, this.tabledrug.dformabbColumn); }
                set { this[this.tabledrug.dformabbColumn] = value; }
            }

            public string dstrength
            {
                get { return (string)dbFRED.GetValue(this, this.tabledrug.dstrengthColumn); }
                set { this[this.tabledrug.dstrengthColumn] = value; }
            }

            public string dgenname
            {
                get { return (string)dbFRED.GetValue(this, this.tabledrug.dgennameColumn); }
                set { this[this.tabledrug.dgennameColumn] = value; }
            }
        }

        public partial class nursingRow : DataRow
        {
            private nursingDataTable tablenursing;

            /// <summary>
            /// Same pattern as drugRow. The cast is valid because only nursingDataTable builds this
            /// row.
            /// </summary>
            internal nursingRow(DataRowBuilder rb) : base(rb)
            {
                this.tablenursing = (nursingDataTable)this.Table;
            }

            public string ncode
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ncodeColumn); }
                set { this[this.tablenursing.ncodeColumn] = value; }
            }

            public string nname
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.nnameColumn); }
                set { this[this.tablenursing.nnameColumn] = value; }
            }

            public string naddress
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.naddressColumn); }
                set { this[this.tablenursing.naddressColumn] = value; }
            }

            public string nsuburb
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.nsuburbColumn); }
                set { this[this.tablenursing.nsuburbColumn] = value; }
            }

            public decimal npcode
            {
                // Unboxes to decimal, which matches the column's DataType. A DBNull postcode
                // throws rather than reading as 0.
                get { return (decimal)dbFRED.GetValue(this, this.tablenursing.npcodeColumn); }
                set { this[this.tablenursing.npcodeColumn] = value; }
            }

            public string nphone
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.nphoneColumn); }
                set { this[this.tablenursing.nphoneColumn] = value; }
            }

            public string nfax
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.nfaxColumn); }
                set { this[this.tablenursing.nfaxColumn] = value; }
            }

            public string ntimeslot1
            {
                // Returns the slot as stored. Utils notes that fixed-width text comes back padded,
                // so trim it or run Utils.TrimDataRow first when the exact text matters.
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot1Column); }
                set { this[this.tablenursing.ntimeslot1Column] = value; }
            }

            public string ntimeslot2
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot2Column); }
                set { this[this.tablenursing.ntimeslot2Column] = value; }
            }

            public string ntimeslot3
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot3Column); }
                set { this[this.tablenursing.ntimeslot3Column] = value; }
            }

            public string ntimeslot4
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot4Column); }
                set { this[this.tablenursing.ntimeslot4Column] = value; }
            }

            public string ntimeslot5
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot5Column); }
                set { this[this.tablenursing.ntimeslot5Column] = value; }
            }

            public string ntimeslot6
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot6Column); }
                set { this[this.tablenursing.ntimeslot6Column] = value; }
            }

            public string ntimeslot7
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot7Column); }
                set { this[this.tablenursing.ntimeslot7Column] = value; }
            }

            public string ntimeslot8
            {
                get { return (string)dbFRED.GetValue(this, this.tablenursing.ntimeslot8Column); }
                set { this[this.tablenursing.ntimeslot8Column] = value; }
            }
        }

        public partial class patientRow : DataRow
        {
            private patientDataTable tablepatient;

            /// <summary>
            /// Same pattern as drugRow. The cached table gives every property its column field.
            /// </summary>
            internal patientRow(DataRowBuilder rb) : base(rb)
            {
                this.tablepatient = (patientDataTable)this.Table;
            }

            public decimal pnumber
            {
                // Throws on DBNull like every typed getter, so a new row must have pnumber set
                // before it is read.
                get { return (decimal)dbFRED.GetValue(this, this.tablepatient.pnumberColumn); }
                set { this[this.tablepatient.pnumberColumn] = value; }
            }

            public string psurname
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.psurnameColumn); }
                set { this[this.tablepatient.psurnameColumn] = value; }
            }

            public string pfirstname
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.pfirstnameColumn); }
                set { this[this.tablepatient.pfirstnameColumn] = value; }
            }

            public string ptitle
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.ptitleColumn); }
                set { this[this.tablepatient.ptitleColumn] = value; }
            }

            public string psex
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.psexColumn); }
                set { this[this.tablepatient.psexColumn] = value; }
            }

            public string pstatus
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.pstatusColumn); }
                set { this[this.tablepatient.pstatusColumn] = value; }
            }

            public System.DateTime pbirthdate
            {
                // Unboxes a DateTime. A DBNull birth date throws instead of returning a default.
                get { return (System.DateTime)dbFRED.GetValue(this, this.tablepatient.pbirthdateColumn); }
                set { this[this.tablepatient.pbirthdateColumn] = value; }
            }

            public string pnursecode
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.pnursecodeColumn); }
                set { this[this.tablepatient.pnursecodeColumn] = value; }
            }

            public string paddress
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.paddressColumn); }
                set { this[this.tablepatient.paddressColumn] = value; }
            }

            public string proomno
            {
                get { return (string)dbFRED.GetValue(this, this.tablepatient.proomnoColumn); }
                set { this[this.tablepatient.proomnoColumn] = value; }
            }
        }

        public partial class medRow : DataRow
        {
            private medDataTable tablemed;

            /// <summary>
            /// Same pattern as drugRow for the med table.
            /// </summary>
            internal medRow(DataRowBuilder rb) : base(rb)
            {
                this.tablemed = (medDataTable)this.Table;
            }

            public decimal mpnumber
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mpnumberColumn); }
                set { this[this.tablemed.mpnumberColumn] = value; }
            }

            public decimal mrefno
            {
                // mrefno unboxes as decimal, like mpnumber. Both throw until set on a new row.
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mrefnoColumn); }
                set { this[this.tablemed.mrefnoColumn] = value; }
            }

            public string mstatus
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.mstatusColumn); }
                set { this[this.tablemed.mstatusColumn] = value; }
            }

            public System.DateTime mstartdate
            {
                get { return (System.DateTime)dbFRED.GetValue(this, this.tablemed.mstartdateColumn); }
                set { this[this.tablemed.mstartdateColumn] = value; }
            }

            public System.DateTime menddate
            {
                get { return (System.DateTime)dbFRED.GetValue(this, this.tablemed.menddateColumn); }
                set { this[this.tablemed.menddateColumn] = value; }
            }

            public string mfrequency
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.mfrequencyColumn); }
                set { this[this.tablemed.mfrequencyColumn] = value; }
            }

            public string mdosedays
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.mdosedaysColumn); }
                set { this[this.tablemed.mdosedaysColumn] = value; }
            }

            public string msdrugcode
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.msdrugcodeColumn); }
                set { this[this.tablemed.msdrugcodeColumn] = value; }
            }

            public string msdrugname
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.msdrugnameColumn); }
                set { this[this.tablemed.msdrugnameColumn] = value; }
            }

            public string msaltname
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.msaltnameColumn); }
                set { this[this.tablemed.msaltnameColumn] = value; }
            }

            public string mssigs
            {
                get { return (string)dbFRED.GetValue(this, this.tablemed.mssigsColumn); }
                set { this[this.tablemed.mssigsColumn] = value; }
            }

            public decimal mbeforeb
            {
                // The first of the dose amounts. A row filled by Utils.FillDBNull reads 0 here,
                // while an unfilled one throws.
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mbeforebColumn); }
                set { this[this.tablemed.mbeforebColumn] = value; }
            }

            public decimal mafterb
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mafterbColumn); }
                set { this[this.tablemed.mafterbColumn] = value; }
            }

            public decimal mbeforel
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mbeforelColumn); }
                set { this[this.tablemed.mbeforelColumn] = value; }
            }

            public decimal mafterl
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mafterlColumn); }
                set { this[this.tablemed.mafterlColumn] = value; }
            }

            public decimal mbefored
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mbeforedColumn); }
                set { this[this.tablemed.mbeforedColumn] = value; }
            }

            public decimal mafterd
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mafterdColumn); }
                set { this[this.tablemed.mafterdColumn] = value; }
            }

            public decimal mbedtime
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mbedtimeColumn); }
                set { this[this.tablemed.mbedtimeColumn] = value; }
            }

            /// <summary>
            /// matnight is the last of the eight dose amounts that match hdMedication's Doses
            /// order.
            /// </summary>
            public decimal matnight
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.matnightColumn); }
                set { this[this.tablemed.matnightColumn] = value; }
            }

            public decimal mpaktray
            {
                get { return (decimal)dbFRED.GetValue(this, this.tablemed.mpaktrayColumn); }
                set { this[this.tablemed.mpaktrayColumn] = value; }
            }

            public string mdescrptn
            {
                // The last typed property. Like the other string getters, it throws on DBNull and
                // may return padded text.
                get { return (string)dbFRED.GetValue(this, this.tablemed.mdescrptnColumn); }
                set { this[this.tablemed.mdescrptnColumn] = value; }
            }
        }
    }
}

namespace FredServices.dbFREDTableAdapters
{
    using System.ComponentModel;

    /// <summary>
    /// The designer's adapter for dbFRED.drug. The program only places it on a form.
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class drugTableAdapter : Component
    {
        /// <summary>
        /// ClearBeforeFill is a plain auto-property, so this sets its starting value. A designer
        /// can change it after construction.
        /// </summary>
        public drugTableAdapter()
        {
            this.ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }
    }
}
