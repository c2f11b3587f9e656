using UnityEngine;

namespace garlavio.lifes
{
	/// <summary>
	/// Vidas do jogo
	/// </summary>
	public class LifeManager 
	{
		private static LifeManager _Instance;
		public event OnLifesChanged OnLifesChangedEvent;

		private bool IsIntialized = false;
		private LifeParams MyParams;

		private int _Lifes = -1;
		private long _StartRecoverLifeTime = -1;

		LifeManager()
		{
		}

		public static LifeManager Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new LifeManager();
				}
				return _Instance;
			}
		}

		/// <summary>
		/// Inicializa o Lifemanager
		/// </summary>
		/// <param name="lifeParams">Lifes parameters</param>
		public void Initialize(LifeParams lifeParams)
		{
			if (!this.IsIntialized)
			{
				this.IsIntialized = true;
				this.MyParams = lifeParams;
				if (lifeParams == null)
				{
					throw new UnityException("Don't set lifeParams null");
				}
				//Verificando se esta no máximo 
				if (this.Lifes >= this.MyParams.MaxLifes)
				{
					this.StartRecoverLifeTime = 0;
				}
				else
				{
					long now = TimeUtil.NowMilliseconds;
					// A stored start later than now, or no start at all, restarts the wait from
					// now.
					if (now < StartRecoverLifeTime || StartRecoverLifeTime <= 0)
					{
						this.StartRecoverLifeTime = now; //Fazendo um reset do tempo
					}
					else
					{
						UpdateRecoverLifeTime();
					}
					
				}
				
			}
		}

		/// <summary>
		/// Get/Set Lifes
		/// </summary>
		public int Lifes
		{
			get
			{
				// A negative value means not yet loaded; loading needs MyParams, so Initialize
				// must run first.
				if (_Lifes < 0)
				{
					_Lifes = PlayerPrefs.GetInt(typeof(LifeManager).Namespace + ".Lifes", this.MyParams.DefaultLifes);
				}
				return _Lifes;
			}
			set
			{
				if (value < 0) {
					value = 0;
				}
				else if (value > this.MyParams.MaxLifes) {
					value = this.MyParams.MaxLifes;
				}
				if (value != _Lifes)
				{
					_Lifes = value;
					PlayerPrefs.SetInt(typeof (LifeManager).Namespace + ".Lifes", value);
					//Iniciar a recuperar as vidas
					if (_Lifes >= this.MyParams.MaxLifes)
					{
						this.StartRecoverLifeTime = 0;
					}
					else if (this.StartRecoverLifeTime <= 0)
					{
						this.StartRecoverLifeTime = TimeUtil.NowMilliseconds;
					}

					if (this.OnLifesChangedEvent != null)
					{
						this.OnLifesChangedEvent(value);
					}
				}
			}
		}

		/// <summary>
		/// Tempo em milesegundos do último update 
		/// </summary>
		public long StartRecoverLifeTime
		{
			get
			{
				if (_StartRecoverLifeTime < 0)
				{
					_StartRecoverLifeTime = long.Parse(PlayerPrefs.GetString(typeof (LifeManager).Namespace + "StartRecoverLifeTime", "0"));
				}
				return _StartRecoverLifeTime;
			}
			private set
			{
				this._StartRecoverLifeTime = value;
				// Stored as a string because PlayerPrefs only holds 32-bit ints and millisecond
				// timestamps exceed that range.
				PlayerPrefs.SetString(typeof(LifeManager).Namespace + "StartRecoverLifeTime", this._StartRecoverLifeTime.ToString());
			}
		}

		/// <summary>
		/// Retorna tempo restante para recuperar as vidas
		/// </summary>
		public long LeftTimeToRecover
		{
			get
			{
				// Goes negative once the period has passed until UpdateRecoverLifeTime runs.
				return this.MyParams.TimeToRecover - (TimeUtil.NowMilliseconds - this.StartRecoverLifeTime);
			}
		}

		/// <summary>
		/// Esta recuperando as vidas
		/// </summary>
		/// <returns></returns>
		public bool IsRecovering()
		{
			return this.StartRecoverLifeTime > 0;
		}

		/// <summary>
		/// Atualiza o tempo de recupear as vidas
		/// </summary>
		public void UpdateRecoverLifeTime()
		{
			if (this.Lifes < this.MyParams.MaxLifes)
			{
				if ((TimeUtil.NowMilliseconds - StartRecoverLifeTime) >= this.MyParams.TimeToRecover)
				{
					//Incrementando o número de vidas
					int times = (int)((float)(TimeUtil.NowMilliseconds - StartRecoverLifeTime)/ this.MyParams.TimeToRecover);
					this.StartRecoverLifeTime += this.MyParams.TimeToRecover*times;
					this.Lifes = Lifes + this.MyParams.LifePerRecover * times;
				}

			}
			else if (StartRecoverLifeTime > 0)
			{
				Debug.LogWarning("Lifes is maximum but it's still counting");
			}
		}

		/// <summary>
		/// Recupera as vidas
		/// </summary>
		public void RecoverLifes()
		{
			this.Lifes = Lifes + this.MyParams.LifePerRecover; 
		}
		
	}
}
