/*
 * Shows a loading screen while the City scene loads asynchronously. The screen has a random tip
 * and a sprite animation replayed on a timer, and Update refreshes the progress bar each frame.
 */
using UnityEngine;

public class loadCityProgress : MonoBehaviour
{
    private AsyncOperation asyProgress=null;
    public UIProgressBar _progrssBar;
    public SpriteText _barText;
    public PackedSprite _pSprite;
    public SpriteText _infoText;
    public string [] infoString;
    void Start()
    {
       _barText.Text = "0%";
        GetAsyProgress();
        this.InvokeRepeating("invokeAnim",0.5f,2.5f);
        RandomText();
    }
  void  invokeAnim() {
      _pSprite.PlayAnim("SpriteAnim");
  }
void RandomText() {
  // The int overload excludes its upper bound, so the index runs from 0 to Length−1.
  int i=  UnityEngine.Random.Range(0,infoString.Length);
  _infoText.Text = infoString[ i ];
}
    void GetAsyProgress() {
       asyProgress=Application.LoadLevelAsync("City");
    }
    void Update()
    {
        if ( !_pSprite.IsAnimating() )
            _pSprite.StopAnim();
        if ( asyProgress != null && !asyProgress.isDone ) {
            float pro = asyProgress.progress;
             // Progress of 0.84 or more shows as 100%. Below that the fraction is cut off, so
             // 0.507 shows 50%.
             if ( pro >= 0.84f ) {
                 _progrssBar.Value = 1.0f;
                 this._barText.Text = "100%";
            }
            else {
                this._progrssBar.Value = pro;
                this._barText.Text = ( int )( pro * 100 ) + "%";
            }
            


        }
     
        else {
        }
     
   }
}
