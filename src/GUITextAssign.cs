/*
 * Fills this object's GUIText with a fixed message picked by TextId, in English or Chinese. Every
 * time the component is enabled, it reads the Chinese flag from the Version component on the
 * Manager-tagged object. It then looks TextId up in one of two switch tables that share the same
 * ids, and the Chinese table also swaps in the Chinese font. Any id not listed, including 0, gets
 * the default message.
 */
using UnityEngine;

public class GUITextAssign : MonoBehaviour {
    public int TextId;
    /// <summary>
    /// If this is not assigned in the Inspector, it is loaded from a Resources font asset on
    /// enable.
    /// </summary>
    public Font ChineseFont;
	// Use this for initialization
	void  OnEnable (){
        if (ChineseFont == null)
        {
            ChineseFont = Resources.Load("CODE2000") as Font;
        }
		string textdisplayed;
		// The flag is read on each enable, so a language change takes effect the next time the
		// object is enabled.
		if(!GameObject.FindGameObjectWithTag("Manager").GetComponent<Version>().Chinese)
        {
    // Case order does not affect matching; ids run from 1 to 27, with the default placed among
    // them.
    switch (TextId) {
        case 1:
            textdisplayed="Touch the wooden\n stick to make the\n nuts fall...";
        break;
        default:
        textdisplayed="Break the wood\n stick to make the\n nutslfall...";
        break;
        case 2:
            textdisplayed="Open and close\n the trap by\n touching it...";
        break;
        case 3:
            textdisplayed="Touch the fan\n to activate or\n deactivate it...";
        break;
        case 4:
            textdisplayed="Touch the wood\n platforms to create\n the right path...";
        break;
        case 5:
            textdisplayed="Touch the wheel\n to change\n its rotation...";
        break;
        case 6:
        textdisplayed="Drag the barrel\n to set its\n direction...\n";
      break;
      case 8:
      textdisplayed="Drop the nuts\n into their\n respective baskets...\n";
      break;
      case 12:
      textdisplayed="Barrels with the\n same symbol can\n teleport the nuts...";
      break;
      case 9:
      textdisplayed="Touch the nut\n sorter to switch\n the exit directions...\n"; 
      break;
      case 10:
      textdisplayed="Are you sure\n you want to quit?"; 
      break;    
	  case 13:
      textdisplayed="Enjoy Puzzle Nuts?\n Please rate it!"; 
      break;
	  case  11:
      textdisplayed="Are you sure\n you want to delete\n user data?";
      break;
        case 7:
        textdisplayed="The white barrel\n shoots the nuts\n as they\n touch it...";
        break;
        case 14:
        textdisplayed="Coming\n soon!";
        break;
        case 15:
        textdisplayed="Try again...";
        break;
        case 16:
        textdisplayed="Yes";
        break;
        case 17:
        textdisplayed="No";
        break;
        case 18:
        textdisplayed="FOREST";
        break;
        case 19:
        textdisplayed="LOST TEMPLE";
        break;
        case 20:
        textdisplayed="Congratulations!";
        break;
        case 21:
        textdisplayed="loading...";
        break;
        case 22:
        textdisplayed="Disable Ads";
        break;
        case 23:
        textdisplayed="Drag the fan\n to set its\n direction...\n";
        break;
        case 24:
        textdisplayed="Avoid the saws...\n";
        break;
        case 25:
        textdisplayed="Objects with\n a rudder can\n rotate...";
        break;
        case 26:
        textdisplayed="Open and close\n the pulley's nacelles\n by touching it...";
        break;
        case 27:
        textdisplayed="Drag the stone\n wheel to set its\n direction...\n";
        break;
    }
}
else
{
	// Only this branch changes the font; the English branch leaves whatever font is already on the
	// GUIText.
	guiText.font=ChineseFont;
    switch (TextId) {
        case 1:
            textdisplayed="点击木头\n装置使\n坚果掉落...";
        break;
        default:
        textdisplayed="Break the wood\n stick to make the\n nutslfall...";
        break;
        case 2:
            textdisplayed="点击打开\n和关闭\n陷阱...";
        break;
        case 3:
            textdisplayed="点击风扇\n装置开\n启和关闭...";
        break;
        case 4:
            textdisplayed="点击木平\n台，转\n职正确位置...";
        break;
        case 5:
            textdisplayed="点击轮子\n使其旋转...";
        break;
        case 6:
        textdisplayed="拖动滚动\n设置方向...";
      break;
      case 8:
      textdisplayed="放置坚果到\n指定篮子...";
      break;
      case 12:
      textdisplayed="使用相同\n特征桶传\n送坚果...";
      break;
      case 9:
      textdisplayed="点击坚果分类\n到不同方向...";
      break;
      case 10:
      textdisplayed="您确定要\n退出么？"; 
      break;
	  case 13:
      textdisplayed="喜欢坚果解密游\n戏么？请打分吧!"; 
      break;

	  // Ids 11 and 23 to 27 keep their English text in this table.
	  case  11:
      textdisplayed="Are you sure\n you want to delete\n user data?";
      break;
        case 7:
        textdisplayed="点击白色\n桶射击坚果...";
        break;
        case 14:
        textdisplayed="来吧!";
        break;
        case 15:
        textdisplayed="再试试...";
        break;
        case 16:
        textdisplayed="是";
        break;
        case 17:
        textdisplayed="不是";
        break;
        case 18:
        textdisplayed="读取";
        break;
        case 19:
        textdisplayed="神庙";
        break;
        case 20:
        textdisplayed="恭喜!";
        break;
        case 21:
        textdisplayed="读取...";
        break;
        case 22:
        textdisplayed="屏蔽广告";
        break;
        case 23:
        textdisplayed="Drag the fan\n to set its\n direction...\n";
        break;
        case 24:
        textdisplayed="Avoid the saws...\n";
        break;
        case 25:
        textdisplayed="Objects with\n a rudder can\n rotate...";
        break;
        case 26:
        textdisplayed="Open and close\n the pulley's nacelles\n by touching it...";
        break;
        case 27:
        textdisplayed="Drag the stone\n wheel to set its\n direction...\n";
        break;
    }
}
// Both switches have a default, so textdisplayed is always assigned here; dropping a default would
// fail the compiler's definite-assignment check.
guiText.text=textdisplayed;
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
