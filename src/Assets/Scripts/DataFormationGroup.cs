/*
 * Serializable containers for exported level data. A DataLevel holds groups, and each group holds
 * formations with a position, Euler rotation and id. The constructors start with empty lists so
 * callers can add entries at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class DataFormation
{
    public Vector3 position;
    public Vector3 rotation;
    public int id;
}

[Serializable]
public class DataFormationGroup
{
    public List<DataFormation> formations;
    public DataFormationGroup()
    {
        formations = new List<DataFormation>();
    }
}

[Serializable]
public class DataLevel
{
    public List<DataFormationGroup> formationGroups;
    public DataLevel()
    {
        formationGroups = new List<DataFormationGroup>();
    }
}
