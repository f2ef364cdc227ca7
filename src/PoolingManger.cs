/*
 * Keeps one list of instantiated GameObjects that are reused instead of destroyed, matching each
 * by the name it was given and by being inactive. Items are created at a holding position off to
 * the side, renamed to the lookup name, and added to m_lPool. A request takes the first inactive
 * item with that name and switches it on, and creates a new item only when none is free. Callers
 * may also keep their own lists, whose items are copied into m_lPool as well, and
 * DeactivateAllPool returns every item to the holding state.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolingManger : MonoBehaviour {

    [System.NonSerialized]
    public Root RootLink;
    [System.NonSerialized]
    public List<GameObject> m_lPool;

    public Vector3 PoolingHoldingPos;



	// Use this for initialization
	void Awake () {
        // The list exists only from Awake on, so pool calls made before it would find it null;
        // this line also replaces any holding position set in the Inspector.
        m_lPool = new List<GameObject>();
        PoolingHoldingPos = new Vector3(-100,-100,0);
    }

    public GameObject CreateItemNRtn(string sName,GameObject gPrefab)
    {
        GameObject go = GetDisabledPoolObj(sName);
        if (go)
        {
        }
        else
        {
            Debug.Log("-Creating One- Not Enough in pool of: " + sName);
            // Unlike the batch creators, this new item is not toggled, so it keeps the prefab's
            // active state.
            go = CreateOneItemRtn(gPrefab, sName);
        }


        return go;
    }

    public GameObject CreateOneItemRtn(GameObject Prefab,string sName)
    {
        
        GameObject poolItem = Instantiate(Prefab, PoolingHoldingPos, MyF.m_qIdentity);
        if (poolItem)
        {
            // Overwriting the name drops the suffix Instantiate adds, so GetDisabledPoolObj can
            // match the item by sName.
            poolItem.name = sName;
            m_lPool.Add(poolItem);
        }
        return poolItem;
    }

    public void CreateItemAddToBigPool(GameObject Prefab,int Amount,string sName)
    {
        GameObject poolItem = null;
        for (int i = 0; i < Amount; i++)
        {
                poolItem = Instantiate(Prefab, PoolingHoldingPos, MyF.m_qIdentity);
                if (poolItem)
                {
                    
                    poolItem.name = sName;
                    m_lPool.Add(poolItem);
                    // Flipping the state leaves a copy of an active prefab inactive, so it waits
                    // in the pool as a free item.
                    poolItem.SetActive(!poolItem.activeSelf);
                }
        }
    }

    public void CreateNItemAddToPool(GameObject Prefab,string sName,int Amount,List<GameObject>AddtoList)
    {
        GameObject poolItem = null;
        for (int i = 0; i < Amount; i++)
        {
            poolItem = Instantiate(Prefab, PoolingHoldingPos, MyF.m_qIdentity);
            if (poolItem)
            {
                poolItem.name = sName;
                AddtoList.Add(poolItem);
                // The second add is skipped when the caller passes m_lPool itself, so no item is
                // listed twice there.
                if (AddtoList != m_lPool)
                {
                    m_lPool.Add(poolItem);
                }

            }
            poolItem.SetActive(!poolItem.activeSelf);
        }

    }

    public GameObject GetDeactiveItemListN(List<GameObject>AddtoList)
    {
        GameObject go = null;
        for (int idj = 0; idj < AddtoList.Count; idj++)
        {
            // Returns the first inactive item already switched on, or null when every item is
            // active or the list is empty.
            if (AddtoList[idj].activeSelf == false)
            {
                go = AddtoList[idj];
                go.SetActive(true);
                break;
            }
        }
        return go;
    }

	public GameObject GetDisabledPoolObj(string sName)
	{
        GameObject poolObj = null;
        GameObject ret = null;
		for(int i = 0; i < m_lPool.Count; i++)
		{
            // Entries whose objects were destroyed compare equal to null and are skipped, though
            // they stay in the list.
            if (m_lPool[i])
            {
                poolObj = m_lPool[i];
                if (poolObj.activeSelf == false)
                {
                    if (poolObj.name == sName)
                    {
                        ret = poolObj;
                        ret.SetActive(true);
                        break;
                    }
                }
            }
		}

		return ret;
	}
    public void DeactivateAllPool()
    {
        GameObject poolObj = null;
        for(int i = 0;i< m_lPool.Count;i++)
        {
            if (m_lPool[i])
            {
                poolObj = m_lPool[i];
                if (poolObj)
                {
                    poolObj.SetActive(false);
                    // Unparenting keeps the waiting item from moving with its last parent or being
                    // destroyed along with it.
                    poolObj.transform.parent = null;
                    poolObj.transform.rotation = MyF.m_qIdentity;
                    poolObj.transform.position = PoolingHoldingPos;
                }
            }
        }
    }


}
