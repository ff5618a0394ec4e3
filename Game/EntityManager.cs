using System.Collections.Generic;

/// <summary>
/// 实体管理：按ID登记实体
/// </summary>
public class EntityManager
{
    private static EntityManager m_instance;
    private Dictionary<int, BaseGameEntity> m_EntityMap = new Dictionary<int, BaseGameEntity>();

    public static EntityManager Instance()
    {
        if (m_instance == null)
        {
            m_instance = new EntityManager();
        }
        return m_instance;
    }

    /// <summary>
    /// Registering an ID again replaces the entity kept for it.
    /// </summary>
    public void RegisterEntity(BaseGameEntity entity)
    {
        m_EntityMap[entity.ID()] = entity;
    }

    /// <summary>
    /// Null when nothing is registered under the ID, or its object was destroyed.
    /// </summary>
    public BaseGameEntity GetEntityFromID(int id)
    {
        BaseGameEntity entity;
        if (m_EntityMap.TryGetValue(id, out entity) && entity != null)
        {
            return entity;
        }
        return null;
    }

    public bool GetEntityID(int id)
    {
        return GetEntityFromID(id) != null;
    }

    public void RemoveEntity(BaseGameEntity entity)
    {
        m_EntityMap.Remove(entity.ID());
    }
}
