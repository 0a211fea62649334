using UnityEngine;

// La ligne tracée sur la carte virtuelle entre le guide que la caméra suit et son objectif.
public class ObjectiveLine : MonoBehaviour
{
	public LineRenderer line;

	void LateUpdate()
	{
		if (!GameScene.initEnd)
		{
			return;
		}
		Transform suivi = ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget;
		LyokoGuide lg = suivi != null ? suivi.GetComponent<LyokoGuide>() : null;
		if (lg != null && lg.nestedIN == null && !lg.recyclable && lg.objectif != null)
		{
			LyokoElement but = lg.objectifAlternatif != null ? lg.objectifAlternatif : lg.objectif;
			line.enabled = true;
			line.SetPosition(0, lg.transform.position);
			line.SetPosition(1, but.transform.position);
		}
		else
		{
			SetNull();
		}
	}

	public void SetNull()
	{
		line.enabled = false;
	}
}
