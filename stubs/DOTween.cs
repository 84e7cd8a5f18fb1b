// Stand-in for DOTween: only the delayed call, made on a timer in real time, so it ignores the time
// scale as the game's calls ask.
using System;
using System.Threading.Tasks;

namespace DG.Tweening {
    public static class DOVirtual {
        public static void DelayedCall(float delay, Action callback, bool ignoreTimeScale = true) {
            Task.Delay(TimeSpan.FromSeconds(delay)).ContinueWith(task => callback());
        }
    }
}
