using UnityEngine;

public class LocalGameManager : MonoBehaviour
{
    public GameObject[] obj;
    public GameObject Player;
    public GameObject Sp;
    // Start is called before the first frame update
    void Start()
    {
        Sp.GetComponent<SpawnerGame>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        obj = GameObject.FindGameObjectsWithTag("Enemy");

        // All enemies lose their target every frame. Then only the first one found chases the
        // player.
        for(int i = 0 ; i < obj.Length; i++)
        {
            obj[i].GetComponent<EnemyAI>().target = null;
        }

        if (obj.Length > 0 && Player != null)
        {
            obj[0].GetComponent<EnemyAI>().target = Player;
        }
    }
}
