using UnityEngine;

/// <summary>
/// Drives the Loading scene that restart and next go through: it loads the gameplay scene of the
/// stage last played, as MenuController stored it.
/// </summary>
public class LoadingController : MonoBehaviour {

	string[] stageScenes = {"GamePlayforest10","GamePlayRegion09","GamePlayRegion08","GamePlayRegion04","GamePlayRegion05"};

	void Start () {
		for(int i=0;i<stageScenes.Length;i++){
			if(PlayerPrefs.GetInt("isFromStage0"+(i+1))==1){
				Application.LoadLevelAsync(stageScenes[i]);
				break;
			}
		}
	}
}
