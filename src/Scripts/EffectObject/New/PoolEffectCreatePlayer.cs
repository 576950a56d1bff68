// EffectCreatePlayer 오브젝트 풀 (Manager_StagePlay.Start 에서 Create)
public class PoolEffectCreatePlayer : SingletonForSimplePool<PoolEffectCreatePlayer>
{
}
