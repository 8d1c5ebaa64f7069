using UnityEngine;

// Класс с кнопкой, которая всегда активна
[System.Serializable]
public class RepeatButton
{
	public Texture texNormal;
	public Texture texActive;
	public Rect rect;
	public float alpha = 1.0f; //альфа
	public bool clickable = true; //true - если кнопка нажимаема
	
	private float animScale = 1.0f; //шкала анимации
	
	//проверка кнопки: true - возвращается если на кнопку нажали
	public bool Pressed()
	{
		bool pressed = false;
		Texture tex = texNormal;
		
		//Для правильной работы кнопки
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		mouse = GUIUtility.ScreenToGUIPoint(mouse);
		Color c = GUI.color;
		
		if (alpha > 0)
		{
			if (rect.Contains(mouse))
			{
				if (Input.GetMouseButton(0) && clickable)
				{ //При нажатии поддерживаем функцию нажатия кнопки и выключаем анимацию
					pressed = true;
					// Eases the scale 10% of the way toward 1.2 on each call.
					animScale = Mathf.Lerp(animScale, 1.2f, 0.1f);
					tex = texActive;
				}
				else //Поддерживаем анимацию
				{animScale = Mathf.Lerp(animScale, 1.0f, 0.1f);}
			}
			else
			{
				animScale = Mathf.Lerp(animScale, 1.0f, 0.1f);
			}
			// Scales a copy of the rect around its centre; the stored rect stays as set. For width
			// 100 at scale 1.2, x moves 10 left and width becomes 120.
			Rect scaledRect = rect;
			scaledRect.x -= (rect.width * animScale - rect.width) / 2;
			scaledRect.y -= (rect.height * animScale - rect.height) / 2;
			scaledRect.width *= animScale;
			scaledRect.height *= animScale;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			if (tex != null)
			{GUI.DrawTexture(scaledRect, tex);}
			GUI.color = c;
		}
		return pressed;
	}
}
