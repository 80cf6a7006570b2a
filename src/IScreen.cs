/*
 * A screen that is updated every frame with elapsed time and told when it is activated or
 * reloaded.
 */
using Foundation;
using _ = Foundation._;

public interface IScreen
{
    bool IsFullscreen { get; }
    void Update(float timeDelta);
    void OnActivate(bool beingPushed);
    void OnReload();
}
