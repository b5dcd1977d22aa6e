/*
 * Runs once at Start to save the level layout. For each FormationGroup-tagged object, it gathers
 * the direct children tagged FormationSprite and records each child's world position, Euler
 * rotation and FormationInfo id. The whole DataLevel is then turned into JSON with JsonUtility,
 * logged, and written to OutputFilename in the Desktop folder.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class FormationExporter : MonoBehaviour
{
    public String OutputFilename;

	void Start ()
    {
        DataLevel level = new DataLevel();
        GameObject[] groups = GameObject.FindGameObjectsWithTag("FormationGroup");
        foreach (GameObject groupGameObject in groups)
        {
            DataFormationGroup group = new DataFormationGroup();

            List<GameObject> children = new List<GameObject>();
            foreach (Transform trans in groupGameObject.transform)
            {
                if (trans.CompareTag("FormationSprite"))
                {
                    children.Add(trans.gameObject);
                }
            }

            foreach (GameObject formationGO in children)
            {
                FormationInfo fInfo = (FormationInfo)formationGO.GetComponent("FormationInfo");

                DataFormation formation = new DataFormation();
                formation.position = formationGO.transform.position;
                // Euler angles in degrees are stored rather than the quaternion, matching the
                // Vector3 field in DataFormation.
                formation.rotation = formationGO.transform.rotation.eulerAngles;
                formation.id = fInfo.FormationId;
                group.formations.Add(formation);

                Debug.Log("Formation: " + fInfo.FormationId + ", Pos: " + formationGO.transform.position + "' rotation:" + formationGO.transform.rotation);
            }

            level.formationGroups.Add(group);
        }

        string jsonRep = JsonUtility.ToJson(level);

        Debug.Log("Level Data:" + jsonRep);

        // File.CreateText replaces any existing file with that name.
        StreamWriter writer = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + '/' + OutputFilename);
        writer.WriteLine(jsonRep);
        writer.Close();
    }
	
    void Update()
    {
		
	}
}
