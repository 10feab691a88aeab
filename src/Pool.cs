/*
 * Keeps inactive copies of one model under this transform and hands them out on demand. Each copy
 * carries a PooledObject pointing back here, so it can come back through Set. Init must set the
 * model before Get creates copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pool : MonoBehaviour
{
    private GameObject model;
    private List<GameObject> items = new List<GameObject>();


    public void Init(GameObject _model, int _defaultSize = 0)
    {
        model = _model;
        for (int i = 0; i < _defaultSize; i++)
        {
            InstantiateModel();
        }
    }

    private void InstantiateModel()
    {
        GameObject _go = Instantiate(model);
        _go.SetActive(false);
        _go.transform.parent = transform;
        _go.AddComponent<PooledObject>().pool = this;
        items.Add(_go);

    }

    public GameObject Get()
    {
        if (items.Count == 0)
        {
            InstantiateModel();
        }
        // The pool grows by one copy when empty; removing the first entry shifts the rest down.
        GameObject _go = items[0];
        items.RemoveAt(0);
        _go.SetActive(true);
        return _go;
    }

    public void Set(GameObject go)
    {
        go.transform.parent = transform;
        go.SetActive(false);
        items.Add(go);
    }
  
}
