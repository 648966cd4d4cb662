/*
 * Maps a row of com_plant_contacts that joins a plant id to a contact id, with free text in
 * ProjectContactNotes. Like the other link rows it has no ID column, and a plant with several
 * contacts has one row per contact.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A contact linked to a plant, with a note.
    /// </summary>
    [DBTable(TableNames.com_plant_contacts)]
    public class ComPlantContactsEntity : DBEntity
    {
        public ComPlantContactsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_plant_contacts.IDPlant)]
        public long IdPlant { get; set; }

        [DBColumn(com_plant_contacts.IDContact)]
        public long IdContact { get; set; }

        [DBColumn(com_plant_contacts.ProjectContactNotes)]
        public string ProjectContactNotes { get; set; }
    }
}
