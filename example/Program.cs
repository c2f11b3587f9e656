using System;
using System.Threading;
using garlavio.lifes;

// The game's part: spend lives, then call UpdateRecoverLifeTime as a Unity Update would
LifeManager manager = LifeManager.Instance;
manager.OnLifesChangedEvent += lifes => Console.WriteLine("Lifes: " + lifes);
manager.Initialize(new LifeParams { MaxLifes = 5, DefaultLifes = 5, TimeToRecover = 1000, LifePerRecover = 1 });
manager.Lifes -= args.Length > 0 ? int.Parse(args[0]) : 2;
while (manager.IsRecovering())
{
	Console.WriteLine("Left to recover: " + manager.LeftTimeToRecover + " ms");
	Thread.Sleep(250);
	manager.UpdateRecoverLifeTime();
}
