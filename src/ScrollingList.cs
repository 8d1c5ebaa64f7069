using UnityEngine;

// Список может использоваться для перелистывания строк
[System.Serializable]
public class ScrollingList
{
	public Texture bgTexture; //Фоновая текстура
	public Rect rect; //Размер области
	public string players; //Список игроков
	public string message; //Текстовое сообщение
	public Font font; //Шрифт
	public GUIStyle style; //Стиль, используемый для текста
	public bool dataIsLoaded;
	
	private Vector2 mouseOldPos; //Предыдущая позиция указателя мыши используется для управления перетаскиваниямыши
	private Vector2 mouseSpeed; //Скорость мыши, используется в таск манипуляторе
	private float touchOffset; //Собственно смещение по положению
	private Vector2 mouseForce; //Скорость мыши с ограничением по времени
	private bool locked; //Just for click code
	
	public float alpha = 1.0f; //Альфа канал
	public float textAlpha = 1.0f; //Альфа текста
	public int lines = 12; //линии
	public bool clickable = true; //должен пользователь нажать на список
	public string period = "alltime"; //Период времени
	private string oldPeriod = "alltime"; // Предыдущий период
	
	/// <summary>
	/// Reads Event.current, so it must be called from OnGUI.
	/// </summary>
	public void Update()
	{
		//Временный цвет, если вы хотите вернуть изменения в GUI (Graphic user interface)
		Color tempColor = GUI.color;
		//Возможность нажать
		Event e = Event.current;
		//Позиция мыши
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		mouse = GUIUtility.ScreenToGUIPoint(mouse);
		
		
		//Цвет шрифта
		style.normal.textColor = Color.white;
		//Стиль шрифта
		style.fontStyle = FontStyle.Normal;
		
		//Проверка
		if (alpha > 0)
		{
			//Проверка блокировки и испытательный цикл
			if (rect.Contains(mouse) && e.type == EventType.MouseDown && clickable)
			{
				locked = true;
				mouseOldPos = mouse;
			}
			
			if (e.type == EventType.MouseUp)
			{
				locked = false;
			}
			
			//стартовый цикл
			if (e.type == EventType.Repaint)
			{
				//преобразуйте уровни от 1280 в горизонтальный
				float scalePixel = Screen.width / 1280f;
				//возвращает значения между текущим положением и старым положением
				mouseSpeed = mouseOldPos - mouse;
				mouseOldPos = mouse;
				//Заполнение слева
				style.padding.left = (int)(15 * scalePixel);
				//Заполнение справа
				style.padding.right = (int)(45 * scalePixel);
				//Размер шрифта
				style.fontSize = (int)(32 * scalePixel);
				
				if (locked)
				{
					//Собственно смещение по положению
					touchOffset += mouseSpeed.y;
					//Скорость мыши с ограничением по времени
					mouseForce = mouseSpeed;
				}
				else
				{
					// This gives inertia after release. The divisor is 62/60, about 1.03, so speed
					// drops about 3% per frame, also while time is stopped.
					mouseForce.y /= (62f / 60f);
					touchOffset += mouseForce.y;
				}
			}
			
			//отрицательные значения по смещению ( = 0)
			if (touchOffset < 0)
			{
				touchOffset = 0;
			}
			//Регулировка по краям
			if (touchOffset > (rect.height / lines * 100) - rect.height)
			{
				touchOffset = (rect.height / lines * 100) - rect.height;
			}
			
			//Очистить старый период (если их много)
			if (!period.Equals(oldPeriod))
			{
				oldPeriod = period;
				mouseForce.y = 0;
				touchOffset = 0;
			}
			
			//Собственно смещение по положению
			float uvOffset = touchOffset;
			
			// The background spans the full 100-line content height.
			Rect r = new Rect(0, -uvOffset, rect.width, rect.height * (100f / lines));
			
			GUI.BeginGroup(rect);
			
			//Собственно смещение по положению BG
			GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha);
			GUI.DrawTexture(r, bgTexture);
			
			//Собственно смещение по положению шрифта
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
			
			//Высота строки
			r.height = rect.height / lines;
			
			//Отделить имя и очки
		
			string[] records = null;
			string name = null;
			string score = null;
		
			//Разделитель строка
			char[] separator = new char[]{'\n'};
			
			// One record per line, with the name and score split at the tab. Lines without a tab
			// draw empty.
			records = players.Split(separator);
			
			
			if (dataIsLoaded)
			{
				//Количество линий
				for (int i = 0; i < records.Length; i++)
				{
					r.y = (r.height * i) - uvOffset;
					
					//Разделить имя и очки
					name = string.Empty;
					score = string.Empty;
					if (records[i].Contains("\t"))
					{
						//Разделить имя и очки
						name = records[i].Remove(records[i].IndexOf("\t"));
						//Проверьте, есть ли слева 3 цифры. Если нет: под подчеркиванием добавляются четыре пробела
						//в противном случае он добавляет к ним два пробела
						if (i < 99)
						{
							//Добавьте 4 пробела между точкой и текстомn
							name = name.Insert(name.IndexOf(".") + 1, "    ");
						}
						else
						{
							//Добавить 2 пробела между точкой и текстом
							name = name.Insert(name.IndexOf(".") + 1, "  ");
						}
						score = records[i].Substring(records[i].IndexOf("\t") + 1);	
					}
				
					//Альфа шрифта
					style.normal.textColor = new Color(style.normal.textColor.r, style.normal.textColor.g, style.normal.textColor.b, textAlpha);
				
					style.alignment = TextAnchor.LowerLeft;
					GUI.Label(r, name, style);
					style.alignment = TextAnchor.LowerRight;
					GUI.Label(r, score, style);
				}
			}
			else
			{
				//Меняются в конце середней линии
				r.y += lines / 2f;
				style.alignment = TextAnchor.LowerCenter;
				style.fontStyle = FontStyle.Bold;
			
				string text = null;
				// The marker sets the colour and is then removed. If no marker is present, text stays
				// null.
				if (message.Contains("Error!"))
				{
					text = message.Replace("Error!",string.Empty);
					style.normal.textColor = new Color(1.0f, 0.39f, 0.0f, 0.7f);
				}
				else if(message.Contains("Warning!"))
				{
					text = message.Replace("Warning!",string.Empty);
					style.normal.textColor = new Color(1.0f, 0.39f, 0.0f, 0.7f);
				}
				else if(message.Contains("Notify!"))
				{
					text = message.Replace("Notify!",string.Empty);
					style.normal.textColor = new Color(0.4f, 0.95f, 0.36f, 0.6f);
				}
				
				GUI.Label(r, text, style);
			}
			GUI.EndGroup();
			GUI.color = tempColor;
		}
	}
}
