using Gallerio.Zenrinia.Model;
using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.Util
{
    public static class UtilModel
    {    		          
		
		/// <summary>
		/// Devuelve el indice de la entidad bascandola por id.
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static int? GetEntityIndexInCollection(BaseEntity entity, IEnumerable<BaseEntity> collection)
		{
			// Starts at -1 so the first element gets index 0. Returns the first match by Id, or
			// null when none matches.
			int i = -1;
			foreach (BaseEntity element in collection)
			{
				i++;
				if (element.Id == entity.Id)
				{
					return i;
				}
			}
			return null;
		}

		/// <summary>
		/// Reemplaza la entidad que tenga el mismo id con la nueva.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="entities"></param>
		/// <param name="newEntity"></param>
		public static void ReplaceEntityInList<T>(List<T> entities, T newEntity) where T : BaseEntity
        {
            // Only the first entity with the same Id is replaced. Without a match the list is left
            // as it is.
            for (int i = 0; i < entities.Count; i++)
            {
                if (entities[i].Id == newEntity.Id)
                {
                    entities[i] = newEntity;
                    break;
                }
            }
        }

        /// <summary>
        /// Detecta cambios entre la coleccion antigua y la nueva.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="oldCollection"></param>
        /// <param name="newCollection"></param>
        /// <returns></returns>
        public static CollectionUpdateOperationsResult<TEntity> DetectCollectionUpdateOperations<TEntity>(IEnumerable<TEntity> oldCollection, IEnumerable<TEntity> newCollection) where TEntity : IEntity
        {
            CollectionUpdateOperationsResult<TEntity> result = new CollectionUpdateOperationsResult<TEntity>();

            //Los que estan en la lista antigua pero no en la nueva...
            foreach (var item in oldCollection)
            {                
                // Both collections are enumerated again for each item, so lazy queries run many
                // times and the cost grows as old count times new count.
                if (!newCollection.Any(o=>o.Id == item.Id))
                {
                    result.ToDelete.Add(item);
                }
            }


            foreach (var item in newCollection)
            {
                // Throws InvalidOperationException if the old collection holds two entities with
                // this Id.
                var oldItem = oldCollection.SingleOrDefault(o=>o.Id == item.Id);

                if (oldItem == null)
                {
                    result.ToCreate.Add(item);
                }
                else
                {
                    // Every matched pair is added whether it changed or not. Check HasChanges on
                    // each pair.
                    result.ToUpdate.Add(new EntitiesForUpdate<TEntity>(item, oldItem));
                }
            }


            return result;
        }
    }
}
