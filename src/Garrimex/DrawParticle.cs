/**
 * @file
 * @brief 物理ドロー用パーティクルの実装ファイル。
 */
namespace Garrimex
{
	class DrawParticleBase : DrawObject
	{

	//パーティクル
	protected  UnityEngine.Texture tex_;
	protected  int buf_size_;
	/// <summary>
	/// Ring index mask. Wrapping with &amp; works only for a power-of-two buf_size; for example, 64
	/// gives 63, and (63 + 1) &amp; 63 = 0.
	/// </summary>
	protected int and_;
	protected  int start_;
	protected  int end_;
	protected  float rate_;
	protected Attribute attr_;
	protected  float aex_;
	protected  float aey_;
	protected int pass_;

    protected delegate float FadeFunc( float r );

    public DrawParticleBase( int buf_size, UnityEngine.Texture tex )
    {
        this.buf_size_ = buf_size;
        this.tex_ = tex;
        and_ = buf_size_ - 1;
        Reset();
    }

    //リセット
    public void Reset()
    {
        // With rate_ at 1, the first step with positive XX spawns nothing and leaves 0, so
        // emission begins on the next step.
        rate_ = 1.0f;
        start_ = end_ = 0;
    }

    //描画設定
    public void Set( float x, float y, Attribute attr )
    {
        aex_ = x;
        aey_ = y;
        attr_ = attr;
        pass_ = Garrimex.Graphic.AddPass;
    }
};

}
