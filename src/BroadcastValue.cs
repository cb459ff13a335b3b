using UnityEngine;

public class BroadcastValue<T> {

	/// <summary>
	/// 값이 변경되었을때의 이벤트
	/// </summary>
	public	event System.Action<T>	OnChangeEvent;

	/// <summary>
	/// 프로퍼티
	/// 값 변경시 모든 이벤트 핸들러 방출
	/// </summary>
	public T	Value{
		get
		{
			return	_value;
		}
		set
		{
			// Setting the same value still moves it into PrevValue and fires the event.
			_prevValue	=	_value;
			_value		=	value;

			if(OnChangeEvent != null)
			{
				OnChangeEvent(_value);
			}
		}
	}

	/// <summary>
	/// 프로퍼티
	/// 이전값을 얻어오는 프로퍼티. read-only.
	/// </summary>
	public T	PrevValue{
		get{return	_prevValue;}
	}

	public	BroadcastValue(){

	}

	/// <summary>
	/// A null handler is skipped, so this matches the parameterless constructor.
	/// </summary>
	public	BroadcastValue(System.Action<T>	onChangeEvent){
		if(onChangeEvent != null)
			OnChangeEvent	+=	onChangeEvent;
	}

	/// <summary>
	/// 현재 값을 보관할 필드.
	/// </summary>
	T	_value;

	/// <summary>
	/// 이전 값을 보관할 필드.
	/// </summary>
	T	_prevValue;

}
