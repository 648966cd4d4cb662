/*
 * Looks up, creates and removes the rows that tie users to groups, using the table provider's
 * Where, Save and Remove. Each row holds one user id and one group id, so a user in several groups
 * has several rows. Any of those rows can be reached from the user side or from the group side.
 */
using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComUserGroupLinkProvider : TableProvider<ComUserGroupLinkEntity>
    {
        internal ComUserGroupLinkProvider(DataBaseProvider provider) : base(provider, TableNames.com_user_group_link)
        {
        }

        public Collection<ComUserGroupLinkEntity> GetAllEntitiesForAUser(long idUser)
        {
            return Where(l => l.IdUser == idUser);
        }

        public Collection<ComUserGroupLinkEntity> GetAllEntitiesForAGroup(long idGroup)
        {
            return Where(l => l.IdGroup == idGroup);
        }

        /// <summary>
        /// Saves the link; null when it cannot be saved.
        /// </summary>
        public ComUserGroupLinkEntity CreateNew(long idUser, long idGroup)
        {
            // The link is built on this provider's database provider, so Save writes it to the
            // same database that the lookups read.
            var link = new ComUserGroupLinkEntity(Provider) { IdUser = idUser, IdGroup = idGroup };
            // Any Save result other than Persisting.OK gives null, so callers test for null rather
            // than reading the Persisting value.
            return link.Save() == Persisting.OK ? link : null;
        }

        public Persisting DeleteRow(ComUserGroupLinkEntity link)
        {
            // Hands back the Persisting result of Remove unchanged, whereas CreateNew turns its
            // Save result into an entity or null.
            return Remove(link);
        }
    }
}
