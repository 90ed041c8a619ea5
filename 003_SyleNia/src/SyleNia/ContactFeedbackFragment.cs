/*
 * Shows a contact form: a wrapping grid of topic radio buttons built from
 * AppLogic.Instance.TopicsArray, plus email, name and message fields. The form's values collect in
 * ContactAndFeedbackLoadedDictionary. Focus and key handlers fill it as the user types, and
 * SendButtonAction refreshes it from the fields, validates it and posts it to a URL taken from
 * configuration. The XML reply's resultCode selects a success or error dialog, and confirming a
 * success removes the fragment and shows the settings screen again. OnCreateView builds the views
 * and Resume attaches the input and back handlers. Pause detaches them, and OnDestroyView disposes
 * the views and empties the dictionary.
 */
using System;
using ZalreVia.Control;
using System.Collections.Generic;
using ZalreVia.UI;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.App;
using Android.Content;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;
using System.Json;
using Android.Views.InputMethods;
using Android.Content.Res;
using System.Text;
using SyleNia.UI;
using System.Collections.Specialized;
using System.Web;

namespace SyleNia
{
	public class ContactFeedbackFragment: ResumableFragment
	{
		private ImageButton closeButton;
		private LetterSpacingTextView closeTextView;
				
		private ImageButton sendButton;
		private TextView titleTextView;
		private TextView infoTextView;
		private TextView topicSelectionTextView;
		
		/// <summary>
		/// Topic buttons in TopicsArray order, so a button's list index, its Tag and its topic
		/// index are the same number. TopicClickedAction depends on that match.
		/// </summary>
		private List<RadioButton> buttonList = new List<RadioButton>();
		
		private EditText emailEditText;
		private EditText nameEditText;
		
		private EditText messageEditText;
		
		public  const string PLATFORM="android";
		public  const string TOPICS_TITLE="topics_title";
		public  const string TEXT_SECTION="textSection";
		public  const string TEXT_EMAIL="emailAddressText";
		public  const string TEXT_MESSAGE_TITLE="messageTitle";
		
		public  const string MESSAGE_LOADED="messageLoaded";
		public  const string EMAIL_LOADED="emailLoaded";
		public  const string NAME_LOADED="nameLoaded";
		public  const string TOPIC_LOADED="topicLoaded";
		
		
		/// <summary>
		/// Current form values keyed by the *_LOADED constants. These are the values sent in the
		/// request, so each handler that reads a field writes its text here.
		/// </summary>
		public Dictionary<String,String> ContactAndFeedbackLoadedDictionary = new Dictionary<string,string>();
		
		/// <summary>
		/// Topic grid geometry. OnCreateView recomputes the height and spacings in pixels from dp.
		/// CloseButtonClicked puts BUTTON_HEIGHT, BUTTON_XOFFSET and BUTTON_YOFFSET back to their
		/// initial values, because the layout loop only adds to BUTTON_YOFFSET and never resets it.
		/// </summary>
		public int BUTTON_HEIGHT = 60;
		public int BUTTON_XOFFSET;
		public int BUTTON_YOFFSET = 0;
		public int BUTTON_SPACING_X = 100;
		public int BUTTON_SPACING_Y = 60;

		/// <summary>
		/// Replaced in OnCreateView by the display width in pixels. That width is the row width the
		/// topic buttons wrap against.
		/// </summary>
		public  int WIDTH_FRAME=620;
		ViewGroup.LayoutParams topicLayoutParams;
		ViewGroup.LayoutParams messageLayoutParams;
		
		private FrameLayout  layout;
		
		/// <summary>
		/// The message field's last seen line count and the height derived from it.
		/// HandleTextChanged only resizes when the line count differs from the stored one.
		/// </summary>
		int lineCountMessage;
		int heightMessageBox;
		
		View view;
		SettingsFragment settingsfragment;
		
		public ContactFeedbackFragment ()
		{
			
		}
		
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
		
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.contact_feedback_overlay, container, false);
			
			closeButton = view.FindViewById<ImageButton>(Resource.Id.close_btn);
			closeButton.Click += closeButtonClick;
			
			closeTextView = view.FindViewById<LetterSpacingTextView>(Resource.Id.close_text);
			closeTextView.SetTypeface (GlobalConstants.Font.ORBIT_BO,TypefaceStyle.Normal);
			closeTextView.SetTextSize (Android.Util.ComplexUnitType.Sp,(float) 11.5);
			
			closeTextView.SetTextColor (Android.Graphics.Color.White);
			
			sendButton = view.FindViewById<ImageButton>(Resource.Id.send_btn);
			sendButton.Click+=SendButtonAction;
			
			titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
							
			titleTextView.SetTypeface (GlobalConstants.Font.SKYTEXT_BOLD_FONT,TypefaceStyle.Normal);
			titleTextView.SetTextSize (Android.Util.ComplexUnitType.Sp,18);
			titleTextView.SetTextColor (Android.Graphics.Color.White);
					
			
			infoTextView = view.FindViewById<TextView>(Resource.Id.infoTextView);
			
			infoTextView.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			infoTextView.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
			infoTextView.SetTextColor (Android.Graphics.Color.White);
		
			topicSelectionTextView = view.FindViewById<TextView>(Resource.Id.textView2);
			
			topicSelectionTextView.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			topicSelectionTextView.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
			topicSelectionTextView.SetTextColor (Android.Graphics.Color.White);
			
			titleTextView.Text=AppLogic.Instance.ContactFormDictionary[TOPICS_TITLE];
			infoTextView.Text=AppLogic.Instance.ContactFormDictionary[TEXT_SECTION];
           
            topicSelectionTextView.Text="Ihr Anliegen:";

			
			Display display = Activity.WindowManager.DefaultDisplay;
			
			DisplayMetrics displayMetrics=new DisplayMetrics();
			
			display.GetMetrics(displayMetrics);
			
			// Wrapping is measured against the full display width, not against the measured width
			// of topicsLayout.
			WIDTH_FRAME=displayMetrics.WidthPixels;
			BUTTON_HEIGHT=(int)TypedValue.ApplyDimension(ComplexUnitType.Dip,40,view.Context.Resources.DisplayMetrics);
			
			layout = view.FindViewById<FrameLayout>(Resource.Id.topicsLayout);
			
			
			topicLayoutParams=layout.LayoutParameters;
			
			int height=topicLayoutParams.Height;
			
			// One layout params object is shared by every topic button. Each button is then
			// positioned with SetX/SetY inside the FrameLayout.
			FrameLayout.LayoutParams lp =new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent);
			

			BUTTON_SPACING_X=(int)TypedValue.ApplyDimension(ComplexUnitType.Dip,110,view.Context.Resources.DisplayMetrics);
			BUTTON_SPACING_Y=(int)TypedValue.ApplyDimension(ComplexUnitType.Dip,30,view.Context.Resources.DisplayMetrics);
			
			// Buttons fill a row until the next one would pass WIDTH_FRAME, then start a new row.
			// Example with 220px spacing and a 720px width: x is 0, 220 and 440, and the fourth
			// button would reach 880, so it moves to x 0 on the next row. That adds
			// BUTTON_SPACING_Y to both the y offset and BUTTON_HEIGHT.
			int buttonIndex=0;
			for(int i=0;i<AppLogic.Instance.TopicsArray.Count;i++)
			{
    		
				BUTTON_XOFFSET = buttonIndex * BUTTON_SPACING_X;
				
				if (BUTTON_XOFFSET + BUTTON_SPACING_X > WIDTH_FRAME)
				{
					BUTTON_XOFFSET=0;
					BUTTON_YOFFSET = BUTTON_YOFFSET+BUTTON_SPACING_Y;
					BUTTON_HEIGHT=BUTTON_HEIGHT+BUTTON_SPACING_Y;
					buttonIndex=0;
					
	         	 }
				
				// height ends as the final BUTTON_HEIGHT: one button height plus one row spacing
				// per wrap. With no topics it keeps the layout's original height.
				height=BUTTON_HEIGHT;
				
				var button = new RadioButton(view.Context.ApplicationContext);
				button.Text=AppLogic.Instance.ContactFormDictionary[AppLogic.Instance.TopicsArray[i]];
				button.SetX(BUTTON_XOFFSET);
				button.SetY(BUTTON_YOFFSET);
				button.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
				button.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
				
				layout.AddView(button,lp);
				button.Tag=i;
				buttonList.Add(button);
				// The handler reads the topic index back from Tag, so the same code serves
				// whichever button raised the event.
				button.Click+=(sender,e)=>{RadioButton clickedButton=sender as RadioButton;
											int tag=Convert.ToInt32(clickedButton.Tag.ToString());
											TopicClickedAction(tag);
										  };
			
				
				buttonIndex++;
			}
		
			topicLayoutParams.Height=height;
			// At least one topic is required, because buttonList[0] here and TopicsArray[0] below
			// are read without a check.
			buttonList[0].Checked=true;
			
			messageEditText=view.FindViewById<EditText>(Resource.Id.messageEditText);
			messageEditText.Tag=2;
			messageEditText.SetHint(Resource.String.textFieldMessagePlaceholder);
			messageEditText.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			messageEditText.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
			messageLayoutParams=messageEditText.LayoutParameters;
			
			emailEditText=view.FindViewById<EditText>(Resource.Id.emailEditText);
			emailEditText.Tag=0;
			emailEditText.SetHint(Resource.String.textFieldEmailPlaceholder);
			emailEditText.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			emailEditText.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
			
			nameEditText=view.FindViewById<EditText>(Resource.Id.nameEditText);
			nameEditText.Tag=1;
            nameEditText.SetHint(Resource.String.textFieldNamePlaceholder);
			nameEditText.SetTypeface (GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			nameEditText.SetTextSize (Android.Util.ComplexUnitType.Sp,16);
			
			// The first topic starts selected, matching the checked first button. The value stored
			// is the topic's display text from ContactFormDictionary, not its key.
			ContactAndFeedbackLoadedDictionary[TOPIC_LOADED]=AppLogic.Instance.ContactFormDictionary[AppLogic.Instance.TopicsArray[0]];
				
			// Empty fields get a single-space placeholder. It is one character long, so it would
			// still fail the more-than-three-characters check in SendButtonAction.
			if(messageEditText.Text.Length==0)
			   ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED]=" ";
			
			if(emailEditText.Text.Length==0)
				ContactAndFeedbackLoadedDictionary[EMAIL_LOADED]=" ";
			
			if(nameEditText.Text.Length==0)
				ContactAndFeedbackLoadedDictionary[NAME_LOADED]=" ";
			
			// The message box grows with its content through HandleTextChanged.
			messageEditText.TextChanged+=HandleTextChanged;
			
			view.ViewTreeObserver.GlobalLayout+=HandleGlobalLayout;
			
			// Stops the framework from saving and restoring this view tree's instance state.
			view.SaveEnabled = false;
			view.SaveFromParentEnabled = false;    
			return view;
		}
		
		/// <summary>
		/// Runs on every edit but only acts when the line count changes. It then stores the text
		/// and resizes the message box to at least four lines.
		/// </summary>
		void HandleTextChanged (object sender, Android.Text.TextChangedEventArgs e)
		{
			if(lineCountMessage != messageEditText.LineCount)
			{
               
				ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED]=messageEditText.Text;
	
				lineCountMessage=messageEditText.LineCount;
				// Example: 6 lines with a LineHeight of 40px gives 240px. Two lines still give 4 ×
				// 40 = 160px.
				heightMessageBox =( lineCountMessage > 4 ? lineCountMessage : 4) * messageEditText.LineHeight;
				
				messageLayoutParams.Height=heightMessageBox;
				messageEditText.SetMaxLines(lineCountMessage > 4 ? lineCountMessage : 4);
				
			}
		}
		
		void HandleGlobalLayout (object sender, EventArgs e)
		{
            
		}
		
		/// <summary>
		/// Enter on key-down stores the name and marks the event handled, so the field does not
		/// receive the Enter. Any other key stays unhandled and is processed normally.
		/// </summary>
		void HandleNameKeyPress (object sender, View.KeyEventArgs e)
		{
			e.Handled = false;
			if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter) {
				ContactAndFeedbackLoadedDictionary[NAME_LOADED]=nameEditText.Text;
				
				e.Handled = true;
			}
		}
		
		void HandleMessageFocusChange (object sender, View.FocusChangeEventArgs e)
		{
			ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED]=messageEditText.Text;
		}
		
		void HandleNameFocusChange (object sender, View.FocusChangeEventArgs e)
		{
			ContactAndFeedbackLoadedDictionary[NAME_LOADED]=nameEditText.Text;
		}
		
		void HandleEmailFocusChange (object sender, View.FocusChangeEventArgs e)
		{
			ContactAndFeedbackLoadedDictionary[EMAIL_LOADED]=emailEditText.Text;
		}
		
		void HandleEmailKeyPress (object sender, View.KeyEventArgs e)
		{
			e.Handled = false;
			if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter) {
				
				ContactAndFeedbackLoadedDictionary[EMAIL_LOADED]=emailEditText.Text;
				
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Disposes the view tree, layout params and topic buttons, then drops the references and
		/// clears the stored form values. A later OnCreateView rebuilds all of them.
		/// </summary>
		public override void OnDestroyView()
		{
			
			base.OnDestroyView();

			UIUtils.ClearAndDispose (view, 
									topicLayoutParams,
									messageLayoutParams, 
									layout);
			
			UIUtils.ClearAndDispose (buttonList.ToArray());
			
			topicLayoutParams = null;
			messageLayoutParams = null;
			layout = null;
			view = null;
			buttonList.Clear();
			
			ContactAndFeedbackLoadedDictionary.Clear();
			
			settingsfragment=null;
		}
		
		
		/// <summary>
		/// Works as a radio group by hand, because the buttons sit in a plain FrameLayout. Only the
		/// button at tag stays checked, and its topic's display text becomes TOPIC_LOADED. tag must
		/// be a valid index into both TopicsArray and buttonList.
		/// </summary>
		public void TopicClickedAction(int tag)
		{
	
			for(int i=0;i<AppLogic.Instance.TopicsArray.Count;i++)
			{
                if(i==tag)
					buttonList[tag].Checked=true;
				else
				    buttonList[i].Checked=false;
			}
			ContactAndFeedbackLoadedDictionary[TOPIC_LOADED]=AppLogic.Instance.ContactFormDictionary[AppLogic.Instance.TopicsArray[tag]];
			
		}
		
		/// <summary>
		/// Reads all three fields again, so values not yet captured by a focus or key handler are
		/// still sent.
		/// </summary>
		private void SendButtonAction (object sender, EventArgs ea)
		{
			ContactAndFeedbackLoadedDictionary[EMAIL_LOADED]=emailEditText.Text;
			ContactAndFeedbackLoadedDictionary[NAME_LOADED]=nameEditText.Text;
			
			// The message is URL-encoded before the length check, so the encoded length counts.
			// For example, "a b" becomes "a+b" (3 characters) and is rejected, while the single
			// character "ü" becomes "%c3%bc" (6 characters) and passes.
			ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED]=HttpUtility.UrlEncode(messageEditText.Text);
			
			// The request is sent only if email, encoded message and name each have more than
			// three characters.
			if(ContactAndFeedbackLoadedDictionary[EMAIL_LOADED].Length>3 &&
				ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED].Length>3 && ContactAndFeedbackLoadedDictionary[NAME_LOADED].Length>3)
			{
				// The endpoint and the request parameter names all come from configuration keys.
				// Only "product" and the platform value are fixed here.
				var silkHash=AppLogic.Instance.GlobalConfig.GetSilkManager();
				
			    string url=silkHash.GetString("baseurl")+silkHash.GetString("s_addToContact");
           
               NameValueCollection parameters;
				 // The name field's value is sent under the parameter named by "p_customerCode".
				 parameters = new NameValueCollection (){{silkHash.GetString("p_emailSender"), ContactAndFeedbackLoadedDictionary[EMAIL_LOADED]},
        											    {silkHash.GetString("p_message"), ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED]},
														{silkHash.GetString("p_platform"), PLATFORM},
														{silkHash.GetString("p_topic"), ContactAndFeedbackLoadedDictionary[TOPIC_LOADED]},
														{silkHash.GetString("p_customerCode"), ContactAndFeedbackLoadedDictionary[NAME_LOADED]},
														{"product", "CA"}};

				// If data is null, no dialog is shown. Otherwise the reply must be XML whose root
				// is "contactElement".
				AppLogic.Instance.WebRequestHandler.LoadStringFromURL(url,parameters,(data)=>
				                                                      {
																		if(data!=null)
																		{
						                                                      XDocument document = XDocument.Parse (data);
                                                                              XElement dataelement = document.Element ("contactElement");
                						
                                                                              Dictionary<String,String > res = new Dictionary<String,String>();
                						
                                                                               // The reply's child elements are flattened into a
                                                                               // name-to-text map. A repeated element name keeps
                                                                               // the last value.
                                                                               foreach (XElement el in dataelement.Elements ())
                                                                                {
                    																String elName = el.Name.ToString();
                    																res[elName] = el.Value;
																				}
                						
																				String alertTitle = String.Empty;
																				String alertMessage = String.Empty;
                						
																				// "S_100" means success. Any other code must be a
																				// key in ContactFormErrorsDictionary to supply the
																				// error text. A reply without a resultCode element
																				// does not reach the dialog.
																				if(res["resultCode"]!="S_100")
																				 {
                    																alertTitle = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelErrorMessage");
                    																alertMessage =AppLogic.Instance.ContactFormErrorsDictionary[res["resultCode"]];
																					
																				 }
																				else
																				 {
                    																alertTitle = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelMessageSentTitle");
                    																alertMessage = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelMessageSent");				
																				 }

																				// After OnDestroyView the view is null, and the
																				// reply is dropped without a dialog.
																				if (view == null)
																					return;
																				// view.Post runs the dialog code on the UI thread.
																				view.Post (()=>{
                						
																				AlertDialog.Builder alert = new AlertDialog.Builder (base.Activity);
                        
                                                                                alert.SetTitle (alertTitle );

                 
                                                                                alert.SetMessage (alertMessage);

                            
                                                                                alert.SetPositiveButton (AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose"), 
                                                                                                         delegate(object obj,DialogClickEventArgs events) 
						                                                                                         {
																													// Only a successful send closes the form when the
																													// dialog is confirmed. After an error the form stays
																													// open with its input intact.
																													if(res["resultCode"] =="S_100")
                                     																			 		     CloseButtonClicked();
                                                                                                          });

                  
                                                                                alert.SetCancelable (true);

                                                                                alert.Create ().Show ();
               						});
						                                            }
				                                                 });
		  }
          else
		  {
			  String alertText = String.Empty;
			  
			  String alertTitle = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelErrorMessage");
			  
			// With both email and message short, one combined message is shown. Otherwise the
			// first short field among email, message and name, in that order, picks the text. For
			// example, a short email and a short name show only the email error.
			if (ContactAndFeedbackLoadedDictionary[EMAIL_LOADED].Length <= 3 && ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED].Length <= 3)
                alertText =  AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelContactsPleaseEnterMailNameMsg");
			
		    else
		   {
              	if (ContactAndFeedbackLoadedDictionary[EMAIL_LOADED].Length <= 3) 
					alertText =AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelEmailAddressError");
                
            	else if (ContactAndFeedbackLoadedDictionary[MESSAGE_LOADED].Length <= 3)
                	alertText =AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelMessageError");
                
                else if (ContactAndFeedbackLoadedDictionary[NAME_LOADED].Length <= 3)
                	alertText =AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelContactsPleaseEnterName");
			
			}
			                AlertDialog.Builder alert = new AlertDialog.Builder (base.Activity);
        
                            alert.SetTitle (alertTitle);

                             alert.SetMessage (alertText);

                            alert.SetPositiveButton (AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose"), 
                                                      delegate(object obj,DialogClickEventArgs events) {});
							alert.SetCancelable (true);

                            alert.Create ().Show ();

				}
			}

		/// <summary>
		/// Resets the grid state and empties the fields. It then makes the settings screen's scroll
		/// view visible again and removes this fragment. The tabs fragment must be present, and its
		/// SETTINGS tab entry must be a SettingsFragment, or the cast yields null and the next line
		/// fails.
		/// </summary>
		private void CloseButtonClicked()
		{
			
			BUTTON_HEIGHT = 60;
			BUTTON_XOFFSET = 0;
			BUTTON_YOFFSET = 0;
			
			// Only the list is emptied here. The button views are still disposed in OnDestroyView.
			buttonList.Clear();
			
			messageEditText.Text=string.Empty;
			emailEditText.Text=string.Empty;
			nameEditText.Text=string.Empty;
			
			settingsfragment=(FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).TAB_FRAGMENTS[(int)TabsFragment.MenuTab.SETTINGS] as SettingsFragment;
			settingsfragment.scrollview.Visibility=ViewStates.Visible;
			(settingsfragment).SetHardMenu(true);
			
			var transaction=FragmentManager.BeginTransaction();
			
			transaction.Remove(this);

			transaction.Commit();
			
		}

		private void closeButtonClick (object sender, EventArgs e)
		{				
		  CloseButtonClicked();
		}
		
		
		/// <summary>
		/// Attaches the key and focus handlers that fill the dictionary while the fragment is
		/// active. Pause removes exactly these handlers, so the two must stay paired.
		/// </summary>
		public override void  Resume()
		{
			emailEditText.KeyPress+=HandleEmailKeyPress;
			emailEditText.FocusChange+=HandleEmailFocusChange;
		
			nameEditText.KeyPress+=HandleNameKeyPress;
			nameEditText.FocusChange+=HandleNameFocusChange;

			messageEditText.FocusChange+=HandleMessageFocusChange;
 						
			// Puts the back handler at the front of the shared back stack, ahead of handlers added
			// earlier.
			TabsFragment.BackStack.Insert(0,HandleBackClick);
		}
		
		
		public override void Pause()
		{
			// Hides the soft keyboard using the message field's window token before the fragment
			// leaves view.
			InputMethodManager inputManager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService);
			
            if (inputManager!=null)
                inputManager.HideSoftInputFromWindow(messageEditText.WindowToken, 0);
			
			emailEditText.KeyPress-=HandleEmailKeyPress;
			emailEditText.FocusChange-=HandleEmailFocusChange;
		
			nameEditText.KeyPress-=HandleNameKeyPress;
			nameEditText.FocusChange-=HandleNameFocusChange;
			
			messageEditText.FocusChange-=HandleMessageFocusChange;
			
			TabsFragment.BackStack.Remove(HandleBackClick);
		}
		/// <summary>
		/// Back navigation closes the form the same way as the close button.
		/// </summary>
		private bool HandleBackClick()
		{
			this.CloseButtonClicked();
			return true;
		}
		
		public override void Refresh()
		{
			
		}
	}
}
