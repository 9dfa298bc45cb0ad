/*
 * Holds application-wide string constants in one static class: two long opaque default values and
 * four status messages. The messages run from out of tolerance through success, warnings and
 * errors. Because these are const fields, callers in other assemblies keep the old value until
 * they are rebuilt. The #define symbol applies only within this file.
 */
#define GL_APPLIC_BaSeD

namespace Filesaver
	{
	public static class AppCnsts
		{
		public const string DefLicCipher = "bFBFIjKMt/UHDknWGaPDzaT69CaPU9b5HdYAO8F3d1bQ3AEGWsvkIL9OBHc7jTa+/f0/X21uyE3Da+ImA7AoeW9uSzKyrBqQkHnZ7DCa214f6FoJ2dD5nTqe1I+Ze2ax3qDEY0ReOuVsWVuRoPVySpxoxO/1Ki74mVbblMh2nEjxj4Lo75rCMJvnba8ucRPypdznsMlPvWfF2+KsFEX78G/ZukHv3uccA6/rs5x0ox4a7NBTCdg+JxM3RO0pLSuX45oTLLOWxuNBfL6gvhTZnZNIb2CthYLojIcn0X106eSFZLGstl2uobE12TgS6rYCI17c0tmOHxVRDqv7dHrYUX2qthEqEDDiS5HKoiXLc15ybBL6VFKYCm1NzGgVGPNXQsv3Uzr57Lg0Z0kVprzI/NpLBui5x8L/veXwWQ5Mfh+IR/fMJztn+PxsyzKLIrOZ4Mg2tLJunA+T+PIwd1/kXfn2sPhbUxwxRVjEV4rFpIRI+nRi7Hd921U/5s52AbZcjMLF7ujnmHQS/eKOQkV+RZ0u2aL061Y1bCaO6KfovhCdJpL2dsiImGR5xMedf/8LYtrtVdMvO8EcFFAePeYq7h2/7bXCmUIrgImPCKw58324JoVcQsVc9WDQYPMY5aG0hmxhKHGrD4PWwX4mOL7UnZ8n11kwLSErToXg2oEwC4D+oxqXeLEX4K5lV19ddvbv7ETuC65gs+3WZyV0TXy7fW1f43PXloBgQ+Drvfmk7RAAteZ0W/Qh9f77xvuj9IK0rUBHpSQ6bv0k4f/c49vXRsBKjDJrJLyh89YLBbDVPyOSTReOeZEu8uYKXBhRML5X1yY0mtDOuWXwlocDBW4VO+1/8bthCIPmWN2VFn6hL6da421hPvuIQae73YLfyKmWANg0exlH8vEOVe0EGWC9ZCRcLNfv/rduBekv+Wx5n+2iVD+B75YH1ciMblPjQGMyOvUl8Vo6p+35vcwHU09gbhWvvBGvpXTdNxRkh728HjCtrt6EyQLZf6eK7mzy3DeExPxv6iS0r5NLe/CKDqdB/WSFrz+zIM4JiM7nR/wmzeMEGH1mOu8iaQRC8XkzIiYQxYncAIb7o+Xjgt2Rw0BXSnmKzN8jcKD8/i6Lc/PGcZmrRBrqE59+qP11Lt5zxlQm3vJWH9srY1HPSDyqTjI2Gph1tqHVpnpca1Xl3k+d+nY=";

		/// <summary>
		/// This class ties no numeric code to these texts, so any mapping from a status number to a
		/// message has to be done by the code that uses them.
		/// </summary>
		public const string StatusM1 = "Is out of tolerance";
		public const string Status0  = "Executed successfully";
		public const string Status1  = "Executed with warnings";
		public const string Status2  = "Executed with errors";

		public const string DefZipPwd = "xdHSoI9qwHBONxNa6DdqWhg4VP0OAaBuTRtVbJifTpkJUO1LgkZ4YBbQ2LbSlhkY";
		}
	}
