namespace NorviDor
{
    using Castle.ActiveRecord;

    /// <summary>
    /// Maps the mapped_drugs table. Columns take their property names except the key, which is
    /// mapped to ID.
    /// </summary>
    [ActiveRecord("mapped_drugs")]
    public class WebsterMappedDrug : ActiveRecordBase
    {
        /// <summary>
        /// Id of the record
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "ID")]
        public int ID { get; set; }

        /// <summary>
        /// AUSTR
        /// </summary>
        [Property]
        public int Austr { get; set; }

        /// <summary>
        /// MIMS Prop Name Id
        /// </summary>
        [Property]
        public int PropNameID { get; set; }

        /// <summary>
        /// Drug Brand
        /// </summary>
        [Property(Length = 250)]
        public string Brand { get; set; }

        /// <summary>
        /// Gereric Name
        /// </summary>
        [Property(Length = 250)]
        public string GenericName { get; set; }

        /// <summary>
        /// Strength
        /// </summary>
        [Property(Length = 50)]
        public string Strength { get; set; }

        /// <summary>
        /// Drug Name in Health Choice
        /// </summary>
        [Property(Length = 250)]
        public string HDrugName { get; set; }

        /// <summary>
        /// Drug Form in Health Choice
        /// </summary>
        [Property(Length = 50)]
        public string HForm { get; set; }

        /// <summary>
        /// Strength in Health Choice
        /// </summary>
        [Property(Length = 50)]
        public string HStrength { get; set; }

        /// <summary>
        /// Image
        /// </summary>
        [Property(Length = 50)]
        public string Image { get; set; }

        /// <summary>
        /// Find by PropNameId
        /// </summary>
        /// <param name="propnameid"></param>
        /// <returns></returns>
        public static WebsterMappedDrug[] FindByPropnameid(int propnameid)
        {
            // Several mapped rows can share one PropNameID, so this returns an array, which is
            // empty when none match.
            return (WebsterMappedDrug[])WebsterMappedDrug.FindAllByProperty(typeof(WebsterMappedDrug), "PropNameID", propnameid);
        }
       
    }
}
