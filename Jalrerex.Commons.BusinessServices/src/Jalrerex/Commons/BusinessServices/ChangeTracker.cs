namespace Jalrerex.Commons.BusinessServices
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps three separate sets: entity instances added or updated, ids added or updated, and ids
    /// deleted. A record can appear in both the added and the deleted sets, because nothing removes
    /// it from one when it is tracked in the other.
    /// </summary>
    public class ChangeTracker<TEntity> where TEntity : class
    {
        // Structure for new or updates
        private readonly HashSet<TEntity> addedOrUpdatedEntities = new HashSet<TEntity>();

        // Structure for ids of new or updated.
        private readonly HashSet<int> addedOrUpdatedIdEntities = new HashSet<int>();

        // Structure for ids of deleted.
        private readonly HashSet<int> deletedEntities = new HashSet<int>();

        /// <summary>
        /// True as soon as any of the three sets holds an item.
        /// </summary>
        public bool HasChanges => this.addedOrUpdatedEntities.Count > 0 || this.addedOrUpdatedIdEntities.Count > 0 || this.deletedEntities.Count > 0;

        /// <summary>
        /// The live set is returned, not a copy, so changes made through it go straight into the
        /// tracker.
        /// </summary>
        public HashSet<TEntity> AddedOrUpdatedEntities => this.addedOrUpdatedEntities;

        public HashSet<int> AddedOrUpdatedIdEntities => this.addedOrUpdatedIdEntities;

        public HashSet<int> DeletedEntities => this.deletedEntities;

        /// <summary>
        /// Tracks a sequence of entities that have changed to be added.
        /// </summary>
        /// <param name="entities">
        /// the entities
        /// </param>
        public void TrackAddOrUpdate(IEnumerable<TEntity> entities)
        {
            foreach (var item in entities)
            {
                this.TrackAddOrUpdate(item);
            }
        }

        /// <summary>
        /// When an entity is added, keep track of them into the hashSet
        /// </summary>
        /// <param name="entity">
        /// The entity
        /// </param>
        public void TrackAddOrUpdate(TEntity entity)
        {
            if (entity != null)
            {
                // Removing and then adding makes the set keep this instance instead of an earlier
                // one that compares equal. The newest state of the entity is the one that gets
                // stored.
                if (this.addedOrUpdatedEntities.Contains(entity))
                {
                    this.addedOrUpdatedEntities.Remove(entity);
                }

                this.addedOrUpdatedEntities.Add(entity);
            }
        }
        
        /// <summary>
        /// Tracks a sequence of id entities that have changed to be added.
        /// </summary>
        /// <param name="idEntities">
        /// the ids
        /// </param>
        public void TrackAddOrUpdate(IEnumerable<int> idEntities)
        {
            if (idEntities != null)
            {
                this.addedOrUpdatedIdEntities.UnionWith(idEntities);
            }
        }

        /// <summary>
        /// When an entity is deleted, must keep the id.
        /// </summary>
        /// <param name="idEntity">
        /// The id of the entity
        /// </param>
        public void TrackDeleted(int idEntity)
        {
            // An id of 0 is ignored and is never recorded as deleted.
            if (idEntity == 0) return;
            if (this.deletedEntities.Contains(idEntity))
            {
                this.deletedEntities.Remove(idEntity);
            }

            this.deletedEntities.Add(idEntity);
        }

        /// <summary>
        /// When an entity is deleted, must keep the ids.
        /// </summary>
        /// <param name="entities">
        /// The ids of entities
        /// </param>
        public void TrackDeleted(IEnumerable<int> entities)
        {
            if (entities != null)
            {
                this.deletedEntities.UnionWith(entities);
            }
        }

        /// <summary>
        /// Merge changes tracked to others
        /// </summary>
        /// <param name="changeTracker">
        /// Other object with changes tracked.
        /// </param>
        public void Merge(ChangeTracker<TEntity> changeTracker)
        {
            // Entities are merged one at a time, so an instance from the other tracker replaces an
            // equal one already held here. Ids are simply combined, and duplicates collapse.
            this.TrackAddOrUpdate(changeTracker.AddedOrUpdatedEntities);
            this.TrackAddOrUpdate(changeTracker.AddedOrUpdatedIdEntities);
            this.TrackDeleted(changeTracker.DeletedEntities);
        }
    }
}
